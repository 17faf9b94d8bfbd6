/*
 * Holds two flags per waypoint; its Update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class WayPointComp : MonoBehaviour
{
	public bool salto = true;
	
	public bool duplo;
	
	public virtual void Update()
	{
	}
}
