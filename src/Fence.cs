/*
 * Counts jump clearances and faults for the horse currently jumping. Update follows the event's
 * cavaloCorrente and rearms the fence whenever it changes. When a jump collider touches the fence,
 * OnTriggerEnter counts the obstacle once per horse. If that horse's saltoEstado is 0, it also
 * records a fault, at most one per 1.1 seconds, and plays the fault sound.
 */
using UnityEngine;

[System.Serializable]
public class Fence : MonoBehaviour
{
	private bool passou;
	private HorseData cavaloCorrente;
	private Transform ErroObject;
	
	public	void Start(){
		GameObject erroObj = GameObject.Find("FAULTSound");
		if(erroObj != null)
			ErroObject = erroObj.transform;
	}

	public void Update ()
	{
		if(cavaloCorrente == null)
			cavaloCorrente = GameData.Instance.eventoSel.cavaloCorrente;
		else if(GameData.Instance.eventoSel.cavaloCorrente.id != cavaloCorrente.id)
		{
			// A new horse gets a fresh pass at this fence.
			passou = false;
			cavaloCorrente = GameData.Instance.eventoSel.cavaloCorrente;
		}
			
		
	}
	
	//Function to issue intersections
	public	void OnTriggerEnter (Collider other) {
		
		
		if(other.gameObject.name == "ColiderSalto" || other.gameObject.name == "ColiderSaltoT")
			if(passou == false && GameData.Instance.eventoSel.cavaloCorrente != null){
				
				GameData.Instance.eventoSel.cavaloCorrente.obstaculos++;
		
				passou = true;
				
					if(GameData.Instance.eventoSel.cavaloCorrente.saltoEstado == 0)
					if(Time.time > GameData.Instance.eventoSel.cavaloCorrente.timeLastFault + 1.1f)
					{
						GameData.Instance.eventoSel.cavaloCorrente.timeLastFault = Time.time;
						GameData.Instance.eventoSel.cavaloCorrente.faults++;
						
						if(ErroObject != null){
							if(!ErroObject.audio.isPlaying)
							{
								ErroObject.audio.Play();
							}
						}
					}
			}
	}
	
	
	

	public void Main() {}
}
