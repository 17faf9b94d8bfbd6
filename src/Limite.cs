/*
 * Trigger volume that sets onLimite on the selected event's current horse when any collider enters
 * or stays inside it; nothing here clears the flag.
 */
using UnityEngine;

public class Limite : MonoBehaviour {

	void Update () {
	}
	
	void OnTriggerEnter(Collider other) {
		// collide com algo?
		if(GameData.Instance.eventoSel.cavaloCorrente != null) {
			GameData.Instance.eventoSel.cavaloCorrente.onLimite = true;
		}
	}
	
	void OnTriggerStay(Collider other) {
		Debug.Log("  *************** COLLIDER STAY ********** ");		
		if(GameData.Instance.eventoSel.cavaloCorrente != null) {
			GameData.Instance.eventoSel.cavaloCorrente.onLimite = true;
		}
	}
}
