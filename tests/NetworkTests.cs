/*
 * Covers the network race. The own horse spawns and the camera follows it, a second peer joins,
 * the race state moves on, and only the own horse is moved by input. Horses() lists every horseNet
 * in the scene: index 0 is taken as the own horse and index 1 as the peer's.
 */
using UnityEngine;
using Xunit;
using static Session;

/// <summary>The network race (NetWorkInstantiate, horseNet, HorseNetCamera, GameNetwork).</summary>
public class NetworkTests
{
	static horseNet[] Horses() { return (horseNet[])Object.FindObjectsOfType(typeof(horseNet)); }

	static Session Picked() { return With(650, false, 1).Menu().Do("load horseNet", "click Select"); }

	[Fact]
	public void OwnHorseSpawnsAndRacesOnceASecondPlayerIsIn()
	{
		Session s = Picked();
		horseNet own = Horses()[0];
		Assert.True(own.networkView.isMine);
		Assert.Equal("Twilight", GameNetwork.Instance.cavaloPlayer.nome);
		Assert.Same(own.transform.FindChild("GameObjectTarget"), GameObject.Find("Main Camera").GetComponent<SmoothFollow>().target);
		s.Do("wait 4");
		// Alone, estado is still 0 after 4 seconds. It reaches 1 only after a second player joins.
		Assert.Equal(0, GameNetwork.Instance.estado);
		s.Do("peer join");
		horseNet peer = Horses()[1];
		Assert.False(peer.networkView.isMine);
		Assert.Equal(424, peer.transform.position.x);
		Assert.Equal(2, GameNetwork.Instance.playersConectados);
		s.Until(() => GameNetwork.Instance.estado == 1, 4);
		Vector3 ownStart = own.transform.position, peerStart = peer.transform.position;
		// One second on the Vertical axis while holding btnTexture3 must carry the own horse over
		// 40 units forward with x decreasing and yaw between 300 and 359, while the peer's horse
		// stays put.
		s.Do("key Vertical 1 1", "hold btnTexture3 1");
		Assert.True(own.transform.position.z > ownStart.z + 40);
		Assert.True(own.transform.position.x < ownStart.x);
		Assert.InRange(own.transform.eulerAngles.y, 300, 359);
		Assert.Equal(peerStart, peer.transform.position);
		s.Do("click Leave");
		Assert.Equal("Scene_Menu", s.Host.Scene);
		Assert.Equal(NetworkPeerType.Disconnected, Network.peerType);
	}

	[Fact]
	public void APeerLeavingTakesItsHorseAway()
	{
		Session s = Picked().Do("peer join");
		horseNet peer = Horses()[1];
		s.Do("peer leave");
		// A destroyed Unity object compares as false, so this checks that the peer's horse is
		// gone.
		Assert.False(peer);
		Assert.Single(Horses());
		Assert.True(Horses()[0].networkView.isMine);
	}
}
