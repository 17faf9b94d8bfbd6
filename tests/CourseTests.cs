/*
 * Drives training runs and jumping events through a Session by named clicks and waits, then checks
 * the faults, times, points, prizes and saved prefs a run leaves behind. Event reads
 * GameData.Instance.eventoSel, the event the clicks selected. ThreeJumps is a click sequence that
 * starts from the beginning of a run. The event facts watch or simulate each rider in turn, take
 * or skip the player's turn, and end on the results scene.
 */
using UnityEngine;
using Xunit;
using static Session;

/// <summary>Training rounds and jumping events on the course (HorseJump, Fence, Obstaculo).</summary>
public class CourseTests
{
	/// <summary>
	/// A property, so each read gets whichever event the latest clicks selected.
	/// </summary>
	static EventoData Event { get { return GameData.Instance.eventoSel; } }

	/// <summary>From the start of a run, a jump taken 15 units before each of the first three fences.</summary>
	static readonly string[] ThreeJumps = { "click Play", "wait 1.2", "click btnTextureJump", "wait 1.85", "click btnTextureJump", "wait 1.85", "click btnTextureJump" };

	/// <summary>
	/// When given, plus must hold two values: the first is saved as pushplus1 and the second as
	/// vitalidadeplus1. With only one value, plus[1] throws.
	/// </summary>
	static Session Training(params int[] plus)
	{
		// The save lambda always puts horse 1 in slot idCavalo1, so Select has a horse to pick.
		Session s = new Session(save: () =>
		{
			PlayerPrefs.SetInt("idCavalo1", 1);
			if (plus.Length > 0) { PlayerPrefs.SetInt("pushplus1", plus[0]); PlayerPrefs.SetInt("vitalidadeplus1", plus[1]); }
		});
		// Training then Select ends on Scene_Jump01, as the horse-pick fact in ScreenTests checks.
		return s.Menu().Do("click Training", "click Select");
	}

	[Fact]
	public void TrainingRoundCountsFencesAndFaultsAndSavesAPoint()
	{
		Session s = Training().Do(ThreeJumps).Until(() => Shows("Obstacles:4/4"), 10);
		HorseData horse = Event.cavaloPlayer;
		Assert.Equal(1, horse.faults);
		Assert.True(Shows("Faults: 1"));
		// Course time must lie strictly between 7 and 9 seconds.
		Assert.True(horse.totalSeconds > 7 && horse.totalSeconds < 9);
		// The point offer must close once Impulsion is chosen, and 1 is then stored in pushplus1.
		s.Until(() => Shows("+1 Point. Select the attribute"), 3).Do("click Impulsion");
		Assert.False(Shows("Impulsion"));
		Assert.Equal(1, PlayerPrefs.GetInt("pushplus1"));
		s.Do("click Menu");
		Assert.Equal("Scene_Menu", s.Host.Scene);
	}

	[Fact]
	public void FenceAndBarGiveOneFaultForARunThrough()
	{
		// With no jump, 1.7 seconds after Play the horse has met one obstacle and taken one fault.
		Session s = Training().Do("click Play", "wait 1.7");
		Assert.Equal(1, Event.cavaloPlayer.obstaculos);
		Assert.Equal(1, Event.cavaloPlayer.faults);
		Transform bar = GameObject.Find("Fence01").transform.FindChild("Bar");
		Assert.True(bar.position.y < 0.5f && bar.position.y > -0.5f);
		// Another half second must not add a second fault for the same fence.
		s.Do("wait 0.5");
		Assert.Equal(1, Event.cavaloPlayer.faults);
	}

	[Fact]
	public void PointPanelKeepsTheAttributeCaps()
	{
		// With pushplus1 = 4 and vitalidadeplus1 = 1, only Vitality is offered. The asserts treat
		// 4 as the Impulsion cap.
		Session s = Training(4, 1).Do(ThreeJumps).Until(() => Shows("Menu"), 12);
		Assert.True(Shows("Vitality") && !Shows("Impulsion"));
		// Forcing 7 faults must replace the offer with the 6-fault message.
		Event.cavaloPlayer.faults = 7;
		s.Do("wait 0.1");
		Assert.True(Shows("Complete up to 6 faults to get Pts") && !Shows("Vitality"));
		// With vitalidadeplus1 = 2 as well, no point line appears.
		Training(4, 2).Do(ThreeJumps).Until(() => Shows("Menu"), 12);
		Assert.False(Shows("+1 Point. Select the attribute"));
	}

	[Fact]
	public void EventRunsEachRiderAndPaysByFaultsAndTime()
	{
		Session s = With(100, false, 1).Menu().Do("click Jumping Event", "click Enter", "click Select");
		HorseData first = (HorseData)Event.cavalos[0];
		s.Do("click Watch " + first.nome).Until(() => first.completeEvent, 20);
		Assert.Equal(2, Event.estado);
		s.Until(() => Event.estado == 0, 3);
		Assert.Equal(1, Event.cavalosEnd);
		HorseData second = (HorseData)Event.cavalos[1];
		s.Do("click Watch " + second.nome, "click Simulate");
		Assert.True(second.completeEvent && second.totalSeconds > 50);
		s.Do("click Play my Turn", "click Only watch.", "click Simulate", "click Skip to results");
		Assert.Equal("Scene_Results", s.Host.Scene);
		Assert.Equal(5, Event.ordemChegada.length);
		int[] prizes = { 60, 30, 15, 6, 0 };
		for (int i = 0; i < 5; i++)
		{
			HorseData h = (HorseData)Event.ordemChegada[i];
			HorseData next = i < 4 ? (HorseData)Event.ordemChegada[i + 1] : h;
			// Expected order: fewer faults first, and on equal faults the lower or equal time
			// first. The last place is compared with itself.
			Assert.True(h.faults < next.faults || h.faults == next.faults && h.totalSeconds <= next.totalSeconds);
			Assert.Equal(prizes[i], h.premio);
			Assert.Equal(h == Event.cavaloPlayer ? Color.green : Color.white, Shown((i + 1) + ": " + h.nome).color);
		}
		// Cash after the event is the starting 100 plus the player's prize.
		Assert.Equal(100 + Event.cavaloPlayer.premio, PlayerPrefs.GetFloat("cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("corridas"));
	}

	[Fact]
	public void AWinOnTheCourseCountsOnTheProfile()
	{
		Session s = With(100, false, 1).Menu().Do("click Jumping Event", "click Enter", "click Select", "click Play my Turn");
		s.Do(ThreeJumps).Do("wait 1.85", "click btnTextureJump").Until(() => Event.estado == 0, 10);
		Assert.Equal(0, Event.cavaloPlayer.faults);
		s.Do("click Skip to results");
		Assert.Equal(Color.green, Shown("1: Twilight").color);
		Assert.Equal(1, PlayerPrefs.GetInt("vitorias"));
		s.Do("click OK", "click Profile");
		// Money $160 is the starting 100 plus the first prize of 60.
		Assert.True(Shows("Wins: 1") && Shows("Events Held: 1") && Shows("Money: $160"));
	}

	[Fact]
	public void SimulatingARiderAboveTheEventGroupAddsThreeFaults()
	{
		Session s = With(500, true, 1).Menu().Do("click Jumping Event", "click btnsetaR", "click btnsetaR", "click btnsetaR", "click Enter", "click Select");
		Assert.Equal(1, Event.grupoBase);
		s.Do("click Play my Turn", "click Only watch.", "click Simulate");
		Assert.True(Event.cavaloPlayer.completeEvent);
		Assert.True(Event.cavaloPlayer.faults >= 3);
	}

	[Fact]
	public void LeavingAnEventChargesTheFee()
	{
		// Leaving after entering must leave 470 of the 500 cash, so the fee here is 30.
		Session s = With(500, true, 1).Menu().Do("click Jumping Event", "click btnsetaR", "click Enter", "click Select", "click Leave");
		Assert.Equal("Scene_Menu", s.Host.Scene);
		Assert.Equal(470, PlayerPrefs.GetFloat("cash"));
	}
}
