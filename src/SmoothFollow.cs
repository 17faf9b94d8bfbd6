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
		float y = target.eulerAngles.y;
		float num = target.position.y + height;
		float y2 = ((Transform)(((Component)(this)).transform)).eulerAngles.y;
		float y3 = ((Transform)(((Component)(this)).transform)).position.y;
		// Yaw and height are damped separately; the camera sits distance units behind the target's
		// damped heading.
		y2 = Mathf.LerpAngle(y2, y, rotationDamping * Time.deltaTime);
		y3 = Mathf.Lerp(y3, num, heightDamping * Time.deltaTime);
		Quaternion quaternion = Quaternion.Euler(0, y2, 0);
		((Transform)(((Component)(this)).transform)).position = target.position;
		((Transform)(((Component)(this)).transform)).position -= quaternion * Vector3.forward * distance;
		// Height is written after the horizontal placement so the damped y is not lost when
		// position is overwritten.
		float y4 = y3;
		
		var _transform = transform.position;
		_transform.y = y4;
		transform.position = _transform;
		
		((Component)(this)).transform.LookAt(target);
	}
}
