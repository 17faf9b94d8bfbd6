/*
 * After the networked level loads, moves this spawn point to x 424 on a client or x 454 on the
 * server and network-instantiates the Horse prefab there in group 0. When a player disconnects,
 * their buffered group 0 RPCs and network objects are removed.
 */
using UnityEngine;


public class NetWorkInstantiate : MonoBehaviour {
	public Transform Horse;
	
	void OnNetworkLoadedLevel ()
	{	
		// deslocando, a contagem inicia por dentro do portao
		
		if(Network.isClient) {			
			int desl = (132)+292;	
			Vector3 pos = transform.position;
			pos.x = desl;
			transform.position = pos;
		} else {
			int desl = (1*162)+292;	
			Vector3 pos = transform.position;
			pos.x = desl;
			transform.position = pos;
		}
		
		Network.Instantiate ( Horse, transform.position, transform.rotation, 0 );
	
		print ("instanciado");
	}
	
	void OnPlayerDisconnected (NetworkPlayer player) {
		Network.RemoveRPCs (player, 0);
		Network.DestroyPlayerObjects (player);
	}
}
