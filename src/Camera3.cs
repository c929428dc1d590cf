using UnityEngine;

public class Camera3 : MonoBehaviour {

	[HideInInspector]
	public Transform target;					// The target Transform that the camera is to follow.
	
	
	void Start () {
		if(target == null)
		{
			Debug.LogError("Camera target is null!");
		}
	}
	
	void LateUpdate () {
		transform.localEulerAngles = new Vector3 (transform.localEulerAngles.x, target.transform.localEulerAngles.z,transform.localEulerAngles.z);
	}
}
