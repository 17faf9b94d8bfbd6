/*
 * Component whose Update body is empty, so it does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class c : MonoBehaviour
{
	public virtual void Update()
	{
	}
}
