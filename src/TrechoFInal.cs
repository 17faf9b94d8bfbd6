/*
 * Empty component, so it adds no behavior to its object.
 */
using System;
using UnityEngine;

[Serializable]
public class TrechoFInal : MonoBehaviour
{
}
