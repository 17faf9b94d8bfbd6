/*
 * Keeps this camera behind and above a target, easing its yaw and height toward the target's
 * instead of snapping. LateUpdate runs after the target has moved that frame, and SetTarget can
 * change the target at any time.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour
{
	public Transform target;
	
	public float distance = 10;
	
	public float height = 5;
	
	public float heightDamping = 2;
	
	public float rotationDamping = 3;
	
	public virtual void SetTarget(Transform aTarget)
	{
		target = aTarget;
	}
	
	public virtual void LateUpdate()
	{
		// With no target assigned, the camera stays where it is.
		if (!(bool) target) {
			return;
		}
		float wantedRotationAngle = target.eulerAngles.y;
		float wantedHeight = target.position.y + height;
		float currentRotationAngle = transform.eulerAngles.y;
		float currentHeight = transform.position.y;
		// The damping times deltaTime is the lerp fraction; for example, 3 × 0.02 closes 6% of the
		// remaining angle per frame.
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
		currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);
		Quaternion currentRotation = Quaternion.Euler(0, currentRotationAngle, 0);
		transform.position = target.position;
		// The offset follows only the eased yaw, so target pitch and roll never tilt the camera
		// position.
		transform.position -= currentRotation * Vector3.forward * distance;
		var _transform = transform.position;
		_transform.y = currentHeight;
		transform.position = _transform;
		
		transform.LookAt(target);
	}
}
