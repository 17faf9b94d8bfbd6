/*
 * Makes an obstacle bar that the horse can knock down, scoring at most one fault per horse. Awake
 * sets the bar's local height from the selected event and counts it in the event. Update restores
 * the bar when the current horse changes and lowers it by yDecay. A trigger hit while the bar is
 * up starts the fall and may add a fault; a collision stops the fall.
 */
using UnityEngine;

public class Obstaculo : MonoBehaviour {
	private Vector3 	posOriginal;
	private bool		colisao = false;
	private	float		timeColisao = 0;
	private float		yDecay		= 0;
	private	bool		chao		= false;
	private	Vector2		positionXZ = Vector2.zero;
	private	float		distFromHorseXZ = 0;
	private bool		passou = false;
	private HorseData	cavaloCorrente;
	private Transform 	ErroObject;
	

	void Awake() {
		posOriginal = transform.position;
		colisao = false;
		chao		= false;
		
		Vector3 localPos = transform.localPosition;
		localPos.y = GameData.Instance.eventoSel.obstaculoAltura; 
		transform.localPosition = localPos;
		
		// Each obstacle adds one on Awake; nothing here subtracts it.
		GameData.Instance.eventoSel.numObstaculos += 1;
		
		GameObject go = GameObject.Find("FAULTSound");
		if(go != null) ErroObject = go.transform;
	}
	
	void Update () {
		// A null horse marks an event's start. A horse with a different id resets position,
		// height, fall and flags, so each horse faces an intact bar.
		if(cavaloCorrente == null ) {			
			// comeco de evento
			cavaloCorrente = GameData.Instance.eventoSel.cavaloCorrente;
			
		} else 
		if(GameData.Instance.eventoSel.cavaloCorrente.id != cavaloCorrente.id) {
			// mudou de cavalo, tem que resetar
			passou = false;
			cavaloCorrente = GameData.Instance.eventoSel.cavaloCorrente;
			transform.position = posOriginal;						
			Vector3 localPos = transform.localPosition;
			localPos.y = GameData.Instance.eventoSel.obstaculoAltura;
			transform.localPosition = localPos;
			yDecay = 0;																				
			colisao = false;
			chao		= false;
		}
		
		Vector3 pos = transform.position;
		// After a knock yDecay is 20, so the bar sinks 20 units per second until a collision sets
		// it back to 0.
		pos.y = transform.position.y - (yDecay * Time.deltaTime) ;
		transform.position = pos;
	}
	
	void LateUpdate() {
	}
	
	void OnCollisionEnter(Collision collision) {
		chao		= true;		
		yDecay		= 0;
	}
	
	void OnTriggerEnter(Collider other) {
		// Trigger contacts from an object named Cube are ignored.
		if(other.gameObject.name == "Cube") return;
			
		if(!chao) {
			
			timeColisao	= Time.time;
			colisao		= true;
			yDecay		= 20;
			
			if(!passou) {
				if(GameData.Instance.eventoSel.cavaloCorrente != null) {
					// The 0.8 s window is kept on the horse, not the obstacle, so hits on several
					// bars within 0.8 s add one fault, and passou keeps this bar from adding a
					// second.
					if(Time.time > GameData.Instance.eventoSel.cavaloCorrente.timeLastFault + 0.8f) {
						GameData.Instance.eventoSel.cavaloCorrente.timeLastFault = Time.time;
						GameData.Instance.eventoSel.cavaloCorrente.faults += 1;
						passou = true;
						
						if(ErroObject != null) {
							// Playing only when idle stops quick successive faults from restarting
							// the sound.
							if(ErroObject.audio.isPlaying == false) ErroObject.audio.Play();							
						}
					}
				}
			}
		}
	}
}
