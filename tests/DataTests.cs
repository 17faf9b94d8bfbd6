/*
 * Exercises GameData and PlayerData with no screens: a save round trip, the first-start defaults,
 * buying and selling across the five stable slots, and the opponent draw. Load clears the
 * singleton before LoadOrCreate, so a second Load reports what the save kept.
 */
using UnityEngine;
using Xunit;

/// <summary>The save, the stable slots and the opponent draw that every screen rests on.</summary>
public class DataTests
{
	static GameData Load()
	{
		// Cleared first, so the result comes from LoadOrCreate and not from the object edited
		// before the save.
		GameData.Instance = null;
		GameData.GetInstance().LoadOrCreate();
		return GameData.Instance;
	}

	[Fact]
	public void ProfileAndBredHorsesComeBackFromTheSave()
	{
		new Session();
		GameData data = Load();
		data.userData.playerData.cash = 123.5f;
		data.userData.playerData.uniforme = 4;
		data.userData.playerData.idCavalo1 = 91;
		HorseData foal = new HorseData { id = 91, nome = "Comet", paiId = 44, maeId = 2, push = -3, valor = 900, textura = "33", textureBase = "21", corVar = 7 };
		data.cavalosG1.Push(foal);
		data.cavalosG3.Push(new HorseData { id = 92, nome = "Star", paiId = 44 });
		data.GetHorseById(3).pushPlus = 2;
		// Two bred horses go into the save, one of them pushed into cavalosG1, and horse 3 gets a
		// pushPlus of 2.
		data.SavePlayerPrefs();

		GameData again = Load();
		Assert.Equal(123.5f, again.userData.playerData.cash);
		Assert.Equal(4, again.userData.playerData.uniforme);
		// Two bred horses were pushed, and maxId follows the highest id, 92.
		Assert.Equal(2, again.numBreeds);
		Assert.Equal(92, again.maxId);
		Assert.Equal("Star", again.GetHorseById(92).nome);
		HorseData loaded = again.GetHorseById(91);
		Assert.Equal("Comet", loaded.nome);
		Assert.Equal(44, loaded.paiId);
		// The horse pushed into cavalosG1 comes back with grupo 1.
		Assert.Equal(1, loaded.grupo);
		Assert.Equal(7, loaded.corVar);
		Assert.Equal("33", loaded.textura);
		Assert.Equal("21", loaded.textureBase);
		Assert.Equal(2, again.GetHorseById(3).pushPlus);
		Assert.Equal("Comet", ((HorseData)again.userData.playerData.GetHorses()[0]).nome);
	}

	[Fact]
	public void FirstStartGetsTheDefaultProfile()
	{
		new Session();
		GameData data = Load();
		// With an empty save: 650 cash, no horses, maxId 90 and no breeds.
		Assert.Equal(650, data.userData.playerData.cash);
		Assert.Equal(0, data.userData.playerData.GetNumHorses());
		Assert.Equal(90, data.maxId);
		Assert.Equal(0, data.numBreeds);
	}

	[Fact]
	public void BuyingFillsTheFirstFreeSlotAndAFullStableChargesNothing()
	{
		PlayerData p = new PlayerData { cash = 1000, idCavalo1 = 5 };
		// Slot 1 is taken, so horse 7 goes into idCavalo2 and 300 leaves 700 of 1000.
		p.BuyHorse(7, 300);
		Assert.Equal(7, p.idCavalo2);
		Assert.Equal(700, p.cash);
		Assert.Equal(2, p.GetNumHorses());
		p.idCavalo3 = p.idCavalo4 = p.idCavalo5 = 9;
		// With all five slots full, the purchase is refused: cash stays 700 and 8 is not owned.
		p.BuyHorse(8, 300);
		Assert.Equal(700, p.cash);
		Assert.False(p.IdIsHorsePlayer(8));
	}

	[Fact]
	public void SellingCreditsSeventyPercentOnlyForAnOwnedHorse()
	{
		PlayerData p = new PlayerData { cash = 0, idCavalo2 = 5 };
		// Horse 6 is in no slot, so nothing is credited. Horse 5 is, so 70% of 1000, that is 700,
		// is credited and its slot is cleared.
		p.SellHorse(new HorseData { id = 6, valor = 1000 });
		Assert.Equal(0, p.cash);
		p.SellHorse(new HorseData { id = 5, valor = 1000 });
		Assert.Equal(700, p.cash);
		Assert.Equal(0, p.idCavalo2);
		Assert.Equal(0, p.GetNumHorses());
	}

	[Fact]
	public void OpponentsAreNeverOwnedNorRepeated()
	{
		new Session();
		GameData data = Load();
		data.userData.playerData.idCavalo1 = 1;
		data.userData.playerData.idCavalo2 = 2;
		UnityScript.Lang.Array drawn = data.GetRandomHorses(2, 40);
		// Asking for up to 40 from group 2 must return cavalosG2.length - 2 horses, none owned and
		// none repeated.
		Assert.Equal(data.cavalosG2.length - 2, drawn.length);
		System.Collections.Generic.HashSet<int> ids = new System.Collections.Generic.HashSet<int>();
		foreach (HorseData h in drawn) Assert.True(ids.Add(h.id) && h.id != 1 && h.id != 2);
		// A count of 0 gives an empty array.
		Assert.Equal(0, data.GetRandomHorses(1, 0).length);
		Assert.Equal(27, ((HorseData)data.GetRandomHorses(0, 5)[0]).id);
	}
}
