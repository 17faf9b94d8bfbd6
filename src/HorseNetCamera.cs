/*
 * On the instance owned by this machine only, points the SmoothFollow script on the object named
 * Main Camera at this object's GameObjectTarget child, so the camera follows the local horse.
 */
using UnityEngine;

public class HorseNetCamera : MonoBehaviour {

	void Awake() {
		if (networkView.isMine) {
			GameObject theMainCamera = null;
			
			theMainCamera = GameObject.Find ("Main Camera");
			
			SmoothFollow smoothFollowScript = null;
			
			if(theMainCamera != null) {
				smoothFollowScript = (SmoothFollow)theMainCamera.transform.GetComponent(typeof(SmoothFollow));
				smoothFollowScript.target = transform.FindChild("GameObjectTarget");
			}
		}
	}

	void Update () {
		
	}
}
