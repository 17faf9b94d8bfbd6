// Stand-in for Unity's networking (Network, NetworkView, NetworkPlayer), in one process: this
// program is the server; a remote peer can join, its copies are made here with isMine false, and it
// can leave again. Other players' devices and the transport are not rebuilt.
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
	public enum NetworkPeerType { Disconnected, Server, Client, Connecting }

	public struct NetworkPlayer
	{
		internal int id;
		public override string ToString() { return id.ToString(); }
	}

	public class NetworkView : Behaviour
	{
		internal NetworkPlayer owner;
		public bool isMine { get { return owner.id == Network.player.id; } }
	}

	public static class Network
	{
		static NetworkPeerType type;
		static readonly List<NetworkPlayer> peers = new List<NetworkPlayer>();
		static int nextPeer;
		static NetworkPlayer? acting;

		/// <summary>This machine's player; the server is player 0.</summary>
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
		public static bool isClient { get { return acting.HasValue || type == NetworkPeerType.Client; } }
		public static NetworkPeerType peerType { get { return acting.HasValue ? NetworkPeerType.Client : type; } }

		internal static void Reset()
		{
			type = NetworkPeerType.Disconnected;
			peers.Clear();
			acting = null;
		}

		public static void InitializeServer(int connections, int listenPort, bool useNat) { type = NetworkPeerType.Server; }

		/// <summary>A copy whose network views belong to the player that calls it.</summary>
		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group)
		{
			NetworkPlayer owner = acting ?? player;
			return Engine.Instantiate(prefab, position, rotation, go =>
			{
				foreach (NetworkView view in go.GetComponentsInChildren(typeof(NetworkView))) view.owner = owner;
			});
		}

		/// <summary>No RPCs are buffered in one process, so none are left to remove.</summary>
		public static void RemoveRPCs(NetworkPlayer target, int group) { }

		public static void DestroyPlayerObjects(NetworkPlayer target)
		{
			foreach (NetworkView view in Object.FindObjectsOfType(typeof(NetworkView)))
				if (view.owner.id == target.id) Object.Destroy(view.gameObject);
		}

		public static void Disconnect(int timeout)
		{
			type = NetworkPeerType.Disconnected;
			peers.Clear();
		}

		/// <summary>Host side: a peer connects and loads the level, running its level scripts as a client.</summary>
		public static NetworkPlayer Join()
		{
			NetworkPlayer peer = new NetworkPlayer { id = ++nextPeer };
			peers.Add(peer);
			acting = peer;
			try
			{
				foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject))) go.SendMessage("OnNetworkLoadedLevel");
			}
			finally { acting = null; }
			return peer;
		}

		/// <summary>Host side: the peer goes; the server hears OnPlayerDisconnected.</summary>
		public static void Leave(NetworkPlayer peer)
		{
			if (!peers.Remove(peer)) return;
			foreach (GameObject go in Object.FindObjectsOfType(typeof(GameObject))) go.SendMessage("OnPlayerDisconnected", peer, SendMessageOptions.DontRequireReceiver);
		}
	}
}
