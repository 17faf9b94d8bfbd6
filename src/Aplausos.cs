/*
 * Plays its audio once, when the selected event's arrival list first holds exactly one horse.
 */
using UnityEngine;

[System.Serializable]
public class Aplausos : MonoBehaviour
{
	public bool played;

	public void Start(){
		played = false;
	}

	public void Update ()
	{
	
		if(GameData.Instance.eventoSel.ordemChegada.length == 1 && !played){
			
			audio.Play();
			played = true;
		}
	}
	
	public void Main() {}
}
