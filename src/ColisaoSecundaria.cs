/*
 * Empty component with no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class ColisaoSecundaria : MonoBehaviour
{
	
	public void Main() {}
}
