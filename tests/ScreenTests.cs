/*
 * Drives each menu screen by clicks, typing and waits, and checks scene changes, drawn GUI text
 * and the prefs each screen saves. Facts start from a fresh Session, from With, or from a custom
 * save lambda, then read Shows, Shown and GUI.Drawn. Several facts fix the order of refusals. When
 * buying, the full-version check comes before the five-horse limit. When entering an event, the
 * full-version check comes before the horse check, which comes before the money check.
 */
using StandIn;
using UnityEngine;
using Xunit;
using static Session;

/// <summary>The screens, driven through the player as a person would.</summary>
public class ScreenTests
{
	[Theory]
	[InlineData(1024, 768, "customSkin")]
	[InlineData(960, 640, "customSkin24")]
	[InlineData(2048, 1536, "customSkin32")]
	public void TitlePicksTheSkinForTheScreen(int width, int height, string skin)
	{
		new Session(width: width, height: height);
		// The skin is read from the first drawn control.
		Assert.Equal(skin, GUI.Drawn[0].skin);
	}

	[Fact]
	public void StartLoadsTheSaveAndOpensTheProfile()
	{
		Session s = With(321, false, 1).Do("click Start");
		Assert.Equal("Scene_SelChar", s.Host.Scene);
		Assert.True(Shows("Money: $321") && Shows("Horses: 1") && Shows("Events Held: 0") && Shows("Wins: 0"));
	}

	[Fact]
	public void ProfileCyclesTheUniformAndSavesOnOk()
	{
		// Four right arrows reach uniform 5, and two more wrap round to 2.
		Session s = new Session().Do("click Start", "click btnsetaR", "click btnsetaR", "click btnsetaR", "click btnsetaR");
		Assert.True(Shows("Textures/GUI/Jky_S5"));
		// On switches the shader setting Off, and ok saves uniforme 2 and usashader 0.
		s.Do("click btnsetaR", "click btnsetaR", "click On");
		Assert.True(Shows("Textures/GUI/Jky_S2") && Shows("Off"));
		s.Do("click ok");
		Assert.Equal("Scene_Menu", s.Host.Scene);
		Assert.Equal(2, PlayerPrefs.GetInt("uniforme"));
		Assert.Equal(0, PlayerPrefs.GetInt("usashader"));
	}

	[Fact]
	public void MockUpProfileGoesToTheMenu()
	{
		Session s = new Session().Do("click Start", "load Scene_", "click ok");
		Assert.Equal("Scene_Menu", s.Host.Scene);
	}

	[Fact]
	public void MenuRoutesEachButton()
	{
		Session s = new Session().Menu();
		Assert.False(GameData.Instance.isFull);
		// Pairs of button label and expected scene. The trailing space in "Stable " is part of the
		// label.
		string[] routes = { "Stable ", "Scene_Stable", "Buy Horse", "Scene_Purchase", "Profile", "Scene_SelChar", "Training", "Scene_SelectHorse", "Jumping Event", "Scene_SelectEvent" };
		for (int i = 0; i < routes.Length; i += 2)
		{
			s.Do("load Scene_Menu", "click " + routes[i]);
			Assert.Equal(routes[i + 1], s.Host.Scene);
			// For Training and Jumping Event, fluxoEstado records the route: 0 and 1.
			if (i >= 6) Assert.Equal(i == 6 ? 0 : 1, GameData.Instance.fluxoEstado);
		}
	}

	[Fact]
	public void MenuHidesItsButtonsWhileTheStoreIsUpAndKnowsTheFullVersion()
	{
		With(650, true).Menu();
		Assert.True(GameData.Instance.isFull);
		// With showMenu false, a frame draws only one control.
		IABControl.showMenu = false;
		Engine.Frame();
		Assert.Single(GUI.Drawn);
	}

	[Fact]
	public void BuyingAHorseChargesItAndSaves()
	{
		Session s = new Session().Menu().Do("click Buy Horse", "click btnsetaR#2", "click Buy");
		Assert.Equal("Scene_Menu", s.Host.Scene);
		// A new profile starts at 650, so 160 left means horse 2 cost 490.
		Assert.Equal(160, Player.cash);
		Assert.Equal(2, Player.idCavalo1);
		Assert.Equal(2, PlayerPrefs.GetInt("idCavalo1"));
		s.Do("click Buy Horse");
		// The bought horse leaves the shop list, and Twilight costs more than the 160 left.
		Assert.True(Shows("Single Jazz") == false && Shows("Twilight"));
		s.Do("click Buy");
		Assert.True(Shows("You need more money."));
	}

	[Fact]
	public void BuyRulesComeInOrder()
	{
		// Two horses without the full version stop the purchase before the money check, and cash
		// stays 9000.
		With(9000, false, 1, 2).Menu().Do("click Buy Horse", "click Buy");
		Assert.True(Shows("Full version required to buying another horse."));
		Assert.True(Shows("Money: $9000"));
		With(9000, true, 1, 2, 3, 4, 5).Menu().Do("click Buy Horse", "click Buy");
		Assert.True(Shows("The limit is 5 horses"));
		Assert.True(Shows("Doc"));
		// Full version with two horses: one right arrow buys horse 44 into slot 3.
		With(9000, true, 1, 2).Menu().Do("click Buy Horse", "click btnsetaR", "click Buy");
		Assert.Equal(3, Player.GetNumHorses());
		Assert.Equal(44, Player.idCavalo3);
	}

	[Fact]
	public void StableSellsAfterConfirmAndKeepsOneHorse()
	{
		Session s = With(0, false, 1, 2).Menu().Do("click Stable", "click btnsetaR", "wait 2");
		Assert.True(Shows("Single Jazz"));
		s.Do("click Sell Horse");
		Assert.True(Shows("You confirm the sale?"));
		s.Do("click Confirm");
		Assert.Equal("Scene_Menu", s.Host.Scene);
		// 343 is 70% of 490, the price paid for horse 2 in the buying fact.
		Assert.Equal(343, Player.cash);
		Assert.Equal(1, PlayerPrefs.GetInt("idCavalo1"));
		Assert.Equal(0, PlayerPrefs.GetInt("idCavalo2"));
		s.Do("click Stable", "click Sell Horse");
		// With one horse left, the sale is refused.
		Assert.True(Shows("you must keep at least one horse"));
	}

	[Fact]
	public void BreedingNeedsTheFullVersionPastOneHorse()
	{
		// Two horses without the full version block breeding, while one horse opens Scene_Breed.
		Session s = With(0, false, 1, 2).Menu().Do("click Stable", "click Breeding");
		Assert.True(Shows("Full version required to get more than 2 horses."));
		s = With(0, false, 1).Menu().Do("click Stable", "click Breeding");
		Assert.Equal("Scene_Breed", s.Host.Scene);
	}

	[Fact]
	public void BreedingPaysForANamedFoalThatComesBackNextStart()
	{
		Session s = With(5000, false, 1).Menu().Do("click Stable", "click Breeding");
		Assert.True(Shows("Select the Female") && Shows("breed 1:$500"));
		s.Do("click Select");
		// The male is picked from the player's own horses, so the rent is $0.
		Assert.True(Shows("Select the Male") && Shows("My Horses") && Shows("M. rent:$0"));
		s.Do("click Select", "click Next");
		// Next with no name typed shows the name error.
		Assert.True(Shows("Invalid name.Tap the name field to edit"));
		s.Do("type Comet", "click Next", "click Confirm");
		Assert.Equal("Scene_Stable", s.Host.Scene);
		// The foal takes id 91, the first after maxId 90 of a fresh save, goes into slot 2, and
		// costs more than the 500 breed fee.
		HorseData foal = GameData.Instance.GetHorseById(91);
		Assert.Equal("Comet", foal.nome);
		Assert.Equal(1, foal.paiId);
		Assert.Equal(91, Player.idCavalo2);
		Assert.True(Player.cash < 5000 - 500);
		Assert.Equal(1, PlayerPrefs.GetInt("breedslen"));
		// Restart then Start reloads from prefs, and the foal must still be there.
		s.Restart().Do("click Start");
		Assert.Equal("Comet", GameData.Instance.GetHorseById(91).nome);
		Assert.Equal(2, Player.GetNumHorses());
	}

	[Fact]
	public void BreedingWithoutAHorseTakesTheMaleShownFromGroupOne()
	{
		Session s = With(5000, false).Menu().Do("click Stable", "click Breeding", "click Select");
		// With no horses owned, the male offered is Red Quarter at 375 rent.
		Assert.True(Shows("Red Quarter") && Shows("M. rent:$375"));
		s.Do("click Select");
		Assert.True(Shows("Next"));
	}

	[Theory]
	[InlineData(1, "Breed:$2000")]
	[InlineData(2, "Breed:$4000")]
	[InlineData(8, "Breed:$6000")]
	[InlineData(20, "Breed:$10000")]
	public void BreedingFeeRisesWithTheFoalsBred(int bred, string fee)
	{
		// Saves breedslen, the full-version pack key and ample cash. The fee shown rises with the
		// number of foals bred.
		new Session(save: () => { PlayerPrefs.SetInt("breedslen", bred); PlayerPrefs.SetInt(GameData.JUMPPACK, 1); PlayerPrefs.SetFloat("cash", 99999); })
			.Menu().Do("click Stable", "click Breeding");
		Assert.True(Shows(fee));
	}

	[Fact]
	public void BreedingStopsAtFiveHorses()
	{
		With(99999, true, 1, 2, 3, 4, 5).Menu().Do("click Stable", "click Breeding", "click Select");
		Assert.True(Shows("The limit is 5 horses") && Shows("Select the Female"));
	}

	[Fact]
	public void EventListPagesSixEventsAndShowsTheRecord()
	{
		Session s = new Session(save: () => { PlayerPrefs.SetString("jumpfree01nomeMelhorTempo", "Ace"); PlayerPrefs.SetFloat("jumpfree01besttime", 75.25f); });
		s.Menu().Do("click Jumping Event");
		Assert.True(Shows("01 Jumping Contest") && Shows("Ace") && Shows("01:15:250") && Shows("Prize: $60"));
		// Four drawn texts must start with one digit followed by a space.
		Assert.Equal(4, GUI.Drawn.FindAll(c => c.text.Length > 2 && char.IsDigit(c.text[0]) && c.text[1] == ' ').Count);
		// Six right arrows reach event 06: a $300 register fee and no record line.
		for (int i = 0; i < 6; i++) s.Do("click btnsetaR");
		Assert.True(Shows("06 Kiel GranPrix") && Shows("Register: $300") && !Shows("Record"));
	}

	[Fact]
	public void EventEntryRulesComeInOrder()
	{
		Session s = new Session().Menu().Do("click Jumping Event", "click btnsetaR", "click Enter");
		Assert.True(Shows("This event require Full version."));
		s.Do("click btnsetaL", "click Enter");
		Assert.True(Shows("You need to buy a horse"));
		With(10, true, 1).Menu().Do("click Jumping Event", "click btnsetaR", "click Enter");
		Assert.True(Shows("You need more money."));
	}

	[Fact]
	public void HorsePickStartsTrainingOrTheChosenEvent()
	{
		// One right arrow picks Single Jazz. Training sets tipo 0 and four uniforms.
		Session s = With(650, false, 1, 2).Menu().Do("click Training", "click btnsetaR", "click Select");
		Assert.Equal("Scene_Jump01", s.Host.Scene);
		Assert.Equal(0, GameData.Instance.eventoSel.tipo);
		Assert.Equal("Single Jazz", GameData.Instance.eventoSel.cavaloPlayer.nome);
		Assert.Equal(4, GameData.Instance.eventoSel.uniformes.length);
		// The first listed event is jumpfree01, with horse 1, Twilight, picked.
		s.Do("load Scene_Menu", "click Jumping Event", "click Enter", "click Select");
		Assert.Equal("Scene_Jump01", s.Host.Scene);
		Assert.Equal("jumpfree01", GameData.Instance.eventoSel.id);
		Assert.Equal("Twilight", GameData.Instance.eventoSel.cavaloPlayer.nome);
		// A profile with no horses gets the buy-a-horse message instead.
		new Session().Menu().Do("click Training", "click Select");
		Assert.True(Shows("you need to buy a horse"));
	}

	[Fact]
	public void RankingListsEveryHorseHighestFirst()
	{
		Session s = With(650, false, 1).Menu();
		GameData.Instance.GetHorseById(50).pontos = 400;
		GameData.Instance.GetHorseById(1).pontos = 300;
		s.Do("load Scene_Ranking");
		// Drawn[2] and Drawn[3] hold the first name and its score. Twilight, at 300, comes second,
		// in green.
		Assert.Equal("1 " + GameData.Instance.GetHorseById(50).nome, GUI.Drawn[2].text);
		Assert.Equal("400", GUI.Drawn[3].text);
		Assert.Equal("2 Twilight", GUI.Drawn[4].text);
		Assert.Equal(Color.green, GUI.Drawn[4].color);
		// Two controls per listed horse, plus three others.
		Assert.Equal(2 + 2 * 90 + 1, GUI.Drawn.Count);
	}
}
