/*
 * Rides along with the GameManager's car and warns about nearby accident objects. A trigger entry
 * from a child of an object tagged Accident shows a DangerCanvas marker on that object, enables
 * the manager's danger icon unless chosenCamera is 1, and plays a warning clip. The marker is
 * created on first contact and parented to the accident object; later entries re-activate it and
 * exits hide it along with the icon.
 */
using UnityEngine;

public class DangerCheck : MonoBehaviour {
	
	private GameManager gameManager;
	private AudioSource _audioSource;
	
	void Awake(){
		gameManager = FindObjectOfType<GameManager> ();
		// A dedicated non-looping source; the isPlaying checks below stop overlapping entries from
		// restarting the warning.
		_audioSource = gameObject.AddComponent<AudioSource>();
		_audioSource.playOnAwake = false;
		_audioSource.loop = false;
		_audioSource.clip = Resources.Load<AudioClip>("Audio/warning");
	}
	
	void Update(){
		// Height is fixed at 1, so the trigger follows the car only across the ground plane.
		transform.position = new Vector3 (gameManager.car.transform.position.x, 1f, gameManager.car.transform.position.z);
		transform.rotation = gameManager.car.transform.rotation;
	}
	
	void OnTriggerEnter(Collider other){
		if(other.transform.parent != null){
			// The name looked up is the one Unity gives an instantiated clone, so this finds a
			// marker made on an earlier entry.
			if(other.transform.parent.tag == "Accident" && other.transform.parent.FindChild("DangerCanvas(Clone)") == null)
			{
				Debug.Log("No Danger : " + other.transform.parent.name);
				GameObject danger = Instantiate(Resources.Load<GameObject> ("DangerCanvas"), new Vector3(other.transform.position.x, 0, other.transform.position.z), other.transform.rotation) as GameObject;
				danger.transform.parent = other.transform.parent;
				if(gameManager.chosenCamera != 1){
					gameManager.DangerIcon.enabled = true;
				}else{
					gameManager.DangerIcon.enabled = false;
				}
				if(!_audioSource.isPlaying){
					_audioSource.Play();
				}
			}else if(other.transform.parent.tag == "Accident" && other.transform.parent.FindChild("DangerCanvas(Clone)") != null){
				other.transform.parent.FindChild("DangerCanvas(Clone)").gameObject.SetActive(true);
				if(gameManager.chosenCamera != 1){
					gameManager.DangerIcon.enabled = true;
				}else{
					gameManager.DangerIcon.enabled = false;
				}
				if(!_audioSource.isPlaying){
					_audioSource.Play();
				}
			}
		}
		
	}
	
	void OnTriggerExit(Collider other){
		if(other.transform.parent == null){
			return;
		}
		if(other.transform.parent.tag == "Accident" && other.transform.parent.FindChild("DangerCanvas(Clone)") != null){
			other.transform.parent.FindChild("DangerCanvas(Clone)").gameObject.SetActive(false);
			gameManager.DangerIcon.enabled = false;
		}
		// GameLogic retags a just-hit object as hitted for a second, so exits during that window
		// must still hide its marker.
		if(other.transform.parent.tag == "hitted" && other.transform.parent.FindChild("DangerCanvas(Clone)") != null){
			other.transform.parent.FindChild("DangerCanvas(Clone)").gameObject.SetActive(false);
			gameManager.DangerIcon.enabled = false;
		}
	}
}
