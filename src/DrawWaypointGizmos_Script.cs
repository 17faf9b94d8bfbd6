/*
 * Draws a radius-2 gizmo sphere at this object and at every child transform in the scene view.
 */
using UnityEngine;

[System.Serializable]
public class DrawWaypointGizmos_Script : MonoBehaviour
{
	public 	void  OnDrawGizmos (){
		Component[] possibleWaypoints = gameObject.GetComponentsInChildren (typeof(Transform));
		foreach(Transform wp in possibleWaypoints)
			Gizmos.DrawSphere(wp.position, 2);
	}
	public void Main() {}
}
