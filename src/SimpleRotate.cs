/*
 * Spins its object by setting local Euler angles to speed times elapsed time, 20, 15 and 5 degrees
 * per second by default.
 */
using UnityEngine;

[System.Serializable]
public class SimpleRotate : MonoBehaviour
{
	public Vector3 speed;	

	public	SimpleRotate () { speed = new Vector3(20,15,5); }

	public void  Update ()
	{
		transform.localEulerAngles = speed*Time.time;
	}
	
	public void Main() {}
}
