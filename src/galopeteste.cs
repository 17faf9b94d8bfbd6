/*
 * Component whose Update body is empty, so it does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class galopeteste : MonoBehaviour
{
	public virtual void Update()
	{
	}
}
