/*
 * Keeps this camera 9.15 units above the target after each frame's movement, pitched 90 degrees to
 * look straight down while copying the target's yaw and roll.
 */
using UnityEngine;

public class Camera2 : MonoBehaviour {

	[HideInInspector]
	public Transform target;					// The target Transform that the camera is to follow.
	
	
	void Start () {
		if(target == null)
		{
			Debug.LogError("Camera target is null!");
		}
	}
	
	void LateUpdate () {
		transform.position = target.position + new Vector3 (0,9.15f,0);
		Vector3 newEuler = new Vector3 (90, target.rotation.eulerAngles.y, target.rotation.eulerAngles.z);
		transform.localRotation = Quaternion.Euler(newEuler);
		
	}
}
