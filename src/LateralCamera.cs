/*
 * Each frame, if a target is set, turns this camera toward it by slerping a deltaTime times 6
 * fraction of the way, so it eases in rather than snapping.
 */
using UnityEngine;

public class LateralCamera : MonoBehaviour {
	public 	Transform	target = null;
	
	void Start () {
	}
	
	void Update () {		
		if (target != null) {
			var rotationDamping = 6.0f;
			var lookPos = target.position - transform.position;
			var rotation = Quaternion.LookRotation(lookPos);
			transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * rotationDamping);
		}
	}
}
