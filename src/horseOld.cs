using UnityEngine;

/// <summary>
/// The old rider script; only its shared speed is read, by galopetesteOld.
/// </summary>
public class horseOld : MonoBehaviour
{
	public static float speed;
}
