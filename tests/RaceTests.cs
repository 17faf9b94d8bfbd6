/*
 * Runs the lap race from countdown to results, and checks lap gates, finishing order, lap scoring
 * and simulated events. Some facts go through the scene and some call EventoData and GameUtil
 * directly. Race enters an event or training, selects, then loads the horse scene. Move puts a
 * rider at a spot and waits 0.1 s so the scene can react.
 */
using UnityEngine;
using Xunit;
using static Session;

/// <summary>The lap race (horse, AICavalo, Aplausos) and the lap scoring in EventoData.</summary>
public class RaceTests
{
	static EventoData Event { get { return GameData.Instance.eventoSel; } }

	static Session Race(string pick)
	{
		return With(100, false, 1).Menu().Do(pick, "click Enter", "click Select", "load horse");
	}

	static void Move(Session s, Component horse, float x, float z)
	{
		// y is always set to 0.
		horse.transform.position = new Vector3(x, 0, z);
		s.Do("wait 0.1");
	}

	[Fact]
	public void RaceRunsFromCountdownToTheResults()
	{
		// Opponents' speeds are drawn at random; a fixed draw keeps two of them from finishing in the same frame.
		Random.seed = 1;
		Session s = Race("click Jumping Event");
		// The countdown must go from 3 to 2 within 1.5 s while estado is still 0. Once estado is
		// 1, holding btnTexture1 for a second lifts push above 40.
		Assert.True(Shows("textureContagem3"));
		s.Do("wait 1.5");
		Assert.True(Shows("textureContagem2") && Event.estado == 0);
		s.Until(() => Event.estado == 1, 2).Do("hold btnTexture1 1");
		Assert.True(Find<horse>().push > 40);
		s.Until(() => Shows("Results"), 40);
		Assert.Equal(3, Event.estado);
		Assert.Equal(5, Event.ordemChegada.length);
		// posicao is counted from zero: 4 is fifth place, shown as "5: Twilight".
		Assert.Equal(4, Event.cavaloPlayer.posicao);
		Assert.Equal(Color.green, Shown("5: Twilight").color);
		Assert.Equal(1, Session.Find<Aplausos>().audio.plays);
		foreach (HorseData h in Event.cavalos) Assert.True(h.currentLap > Event.voltas && h.raceSeconds > 5);
		// These values come from the seeded draw: an average of 79, 115 points for the player, and
		// cash of 118 from a start of 100.
		Assert.Equal(79, Event.pontuacaoMedia);
		Assert.Equal(115, Event.cavaloPlayer.pontos);
		Assert.Equal(118, PlayerPrefs.GetFloat("cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("corridas"));
		s.Do("click Results");
		Assert.Equal("Scene_Results", s.Host.Scene);
		Assert.True(Shows("5: Twilight") && Shows("18.00"));
	}

	[Fact]
	public void RaceWithoutAPlayerHorseDrawsItsScreen()
	{
		Session s = With(100, false, 1).Menu().Do("click Jumping Event", "click Enter");
		// Select is skipped, so no player horse is picked. The scene must still reach estado 1,
		// with no errors logged from horse.
		s.Host.Execute("load horse");
		s.Host.Execute("wait 4");
		Assert.True(Event.estado == 1 && Shows("Leave"));
		Assert.DoesNotContain(StandIn.Engine.Errors, e => e.StartsWith("horse."));
	}

	[Fact]
	public void RiderCountsALapOnlyThroughBothGates()
	{
		Session s = Race("click Training").Until(() => Event.estado == 1, 4);
		horse rider = Find<horse>();
		HorseData h = Event.cavaloPlayer;
		// Being at (60, 10) sets lap 1. Going through (-400, -150) then (-100, 10) before (60, 10)
		// leaves lap 1, while (-400, -150), (60, 10), (60, 20) counts lap 2.
		Move(s, rider, 60, 10);
		Assert.Equal(1, h.currentLap);
		Move(s, rider, -400, -150);
		Move(s, rider, -100, 10);
		Move(s, rider, 60, 10);
		Assert.Equal(1, h.currentLap);
		Move(s, rider, -400, -150);
		Move(s, rider, 60, 10);
		Move(s, rider, 60, 20);
		Assert.Equal(2, h.currentLap);
		Assert.Equal(2, Event.voltaCorrente);
		Assert.Same(h, Event.ordemVolta[0]);
		// The lap time becomes the race time, and the rider leads ordemVolta.
		Assert.True(h.LastSeconds > 0 && h.raceSeconds == h.LastSeconds);
		Move(s, rider, -400, -150);
		// One more pass gives lap 3, posicao 0 and first place in ordemChegada.
		Move(s, rider, 60, 10);
		Assert.Equal(3, h.currentLap);
		Assert.Equal(0, h.posicao);
		Assert.Same(h, Event.ordemChegada[0]);
	}

	[Fact]
	public void OpponentFinishesOnceThroughItsGates()
	{
		Session s = Race("click Jumping Event").Until(() => Event.estado == 1, 4);
		AICavalo ai = Find<AICavalo>();
		HorseData h = (HorseData)Event.cavalos[ai.index];
		// (-450, -10) after (30, 10) is the opponent's gate. The second crossing finishes it with
		// one cheer, and a later crossing changes nothing.
		Move(s, ai, -450, -10);
		Assert.Equal(1, h.currentLap);
		Move(s, ai, 30, 10);
		Move(s, ai, -450, -10);
		Assert.Equal(2, h.currentLap);
		Assert.Equal(0, h.posicao);
		Assert.Equal(1, Session.Find<Aplausos>().audio.plays);
		Move(s, ai, 30, 10);
		Move(s, ai, -450, -10);
		Assert.Equal(2, h.currentLap);
		Assert.Equal(1, Event.ordemChegada.length);
	}

	[Fact]
	public void LapOrderAndRecordFollowTheRules()
	{
		new Session();
		GameData.GetInstance().LoadOrCreate();
		EventoData e = new EventoData();
		e.createEvento("x", "X", "t", "Scene_Jump01", 0, 100, 2, 2);
		e.cavaloPlayer = new HorseData { id = 999, nome = "Me", posicao = -1 };
		HorseData a = (HorseData)e.cavalos[0], b = (HorseData)e.cavalos[1];
		// Only a, at lap 2, enters ordemVolta. When b reaches lap 3, ordemVolta restarts with b
		// and voltaCorrente becomes 3.
		a.currentLap = 2;
		e.CavaloCompletaVolta(a);
		b.currentLap = 1;
		e.CavaloCompletaVolta(b);
		Assert.Equal(1, e.ordemVolta.length);
		b.currentLap = 3;
		e.CavaloCompletaVolta(b);
		Assert.Same(b, e.ordemVolta[0]);
		Assert.Equal(3, e.voltaCorrente);
		b.raceSeconds = 60;
		a.raceSeconds = 50;
		e.CavaloEnd(b);
		e.CavaloEnd(a);
		// b ending a second time must not add another arrival.
		e.CavaloEnd(b);
		Assert.Equal(60, e.melhorTempo);
		Assert.Equal(b.nome, e.nomeMelhorTempo);
		Assert.Equal(2, e.ordemChegada.length);
		e.createEvento("y", "Y", "t", "Scene_Jump01", 0, 100, 2, 2);
		e.cavaloPlayer = new HorseData { id = 999, posicao = -1 };
		e.melhorTempo = 50;
		HorseData c = (HorseData)e.cavalos[0];
		c.raceSeconds = 40;
		e.CavaloEnd(c);
		Assert.Equal(50, e.melhorTempo);
	}

	[Fact]
	public void SimulatedEventsGiveTheStrongestHorseTheMostPoints()
	{
		new Session();
		GameData.GetInstance().LoadOrCreate();
		EventoData e = new EventoData();
		e.createEvento("x", "X", "t", "Scene_Jump01", 0, 100, 2, 2);
		// Horse i gets push 100 * i. After SimulaEvents each must have more pontosEvento than the
		// horse before it.
		for (int i = 0; i < 4; i++) ((HorseData)e.cavalos[i]).push = 100 * i;
		GameData.Instance.eventos = new UnityScript.Lang.Array();
		GameData.Instance.eventos.Push(e);
		new GameUtil().SimulaEvents();
		for (int i = 1; i < 4; i++) Assert.True(((HorseData)e.cavalos[i]).pontosEvento > ((HorseData)e.cavalos[i - 1]).pontosEvento);
	}
}
