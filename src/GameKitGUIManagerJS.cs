/*
 * Component with an empty OnGUI, so it draws nothing.
 */
using UnityEngine;

[System.Serializable]
public class GameKitGUIManagerJS : MonoBehaviour
{
 	public void OnGUI (){
	}

    public void Main() {}
}
