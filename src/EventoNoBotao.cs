/*
 * Has no behaviour; the lower-case update is not one of Unity's frame messages.
 */
using UnityEngine;

[System.Serializable]
public class EventoNoBotao : MonoBehaviour
{
	
   	public void  update (){}
	
	public void Main() {}
}
