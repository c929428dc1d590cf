/*
 * Runs the parking challenge and crash handling for the player's car. FixedUpdate decides whether
 * the car has entered the target area, through wheel contacts tagged Entered, and whether it is
 * aligned in the spot, through four short raycasts. Update turns that into a timer: parkingTime
 * grows while aligned and shrinks otherwise. The timer drives the progress slider on the 3D or 2D
 * info canvas, and at parkTime it calls WinGame once. Collisions with accident objects cost the
 * chosen car durability, count a hit, and retag the object for one second so one crash counts
 * once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameLogic : MonoBehaviour {
	
	private GameManager manager;
	
	private VPVehicleBase	m_vehicle = null;
	
	private AudioClip hitClip;
	
	private Transform rightRay;
	private Transform frontRay;
	private Transform backRay;
	private Transform leftRay;
	
	private AudioSource audioSource;
	
	private Slider slider;
	private Slider slider_2D;
	private Image sliderFillImage;
	private Image sliderFillImage_2D;
	private Text percentText;
	private Text percentText_2D;
	private Canvas infoCanvas;
	private Canvas infoCanvas_2D;

	
	/// <summary>
	/// Seconds the car must stay aligned to win; also the denominator for slider progress.
	/// </summary>
	private float parkTime = 3f;
	
	private bool entered = false;
	private bool parking = false;
	/// <summary>
	/// Latches after the win so that the timer and WinGame stop.
	/// </summary>
	private bool parked = false;
	private float parkingTime = 0f; 
	
	private RaycastHit hitF;
	private RaycastHit hitB;
	private RaycastHit hitR;
	private RaycastHit hitL;
	
	private RaycastHit hit2;
	private RaycastHit hit3;
	private RaycastHit hit4;
	
	void Awake(){
		manager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
		m_vehicle = GetComponent<VPVehicleBase>();
		rightRay = transform.FindChild ("RightRay");
		frontRay = transform.FindChild ("FrontRay");
		backRay = transform.FindChild ("BackRay");
		leftRay = transform.FindChild ("LeftRay");
		
		infoCanvas = GameObject.FindGameObjectWithTag ("InfoCanvas").GetComponent<Canvas> ();
		infoCanvas_2D = GameObject.FindGameObjectWithTag ("Info2D").GetComponent<Canvas> ();
		
		sliderFillImage = infoCanvas.transform.FindChild ("Slider").FindChild ("Fill Area").FindChild("Fill").GetComponent<Image> ();
		sliderFillImage_2D = infoCanvas_2D.transform.FindChild ("Panel").FindChild ("Slider").FindChild("Fill Area").FindChild("Fill").GetComponent<Image> ();
		
		slider = infoCanvas.transform.FindChild ("Slider").GetComponent<Slider> ();
		slider_2D = infoCanvas_2D.transform.FindChild ("Panel").FindChild("Slider").GetComponent<Slider> ();
		
		percentText = infoCanvas.transform.FindChild ("Percent").GetComponent<Text> ();
		// Both labels start from the 3D slider's value.
		percentText.text = (slider.value * 100).ToString ("F1") + "%";
		percentText_2D = infoCanvas_2D.transform.FindChild ("Panel").FindChild("Percent").GetComponent<Text> ();
		percentText_2D.text = (slider.value * 100).ToString ("F1") + "%";
		
		hitClip = Resources.Load<AudioClip> ("Audio/hit");
		audioSource = gameObject.AddComponent<AudioSource> ();
		audioSource.clip = hitClip;
		audioSource.playOnAwake = false;
		audioSource.loop = false;
		audioSource.volume = 1.0f;
		
		
	}
	
	void FixedUpdate(){
		
		// Wheels are checked in order 0 to 3. Entered turns true at the first wheel touching an
		// Entered collider. It turns false only when all four wheels touch something and none of
		// it is Entered. It keeps its previous value when the chain reaches a wheel touching
		// nothing.
		if (m_vehicle.wheelsState[0].hit.collider != null) {
			if(m_vehicle.wheelsState [0].hit.collider.gameObject.tag == "Entered"){
				entered = true;
			}else if(m_vehicle.wheelsState[1].hit.collider != null){
				if(m_vehicle.wheelsState [1].hit.collider.gameObject.tag == "Entered"){
					entered = true;
				}else if(m_vehicle.wheelsState[2].hit.collider != null){
					if(m_vehicle.wheelsState [2].hit.collider.gameObject.tag == "Entered"){
						entered = true;
					}else if(m_vehicle.wheelsState[3].hit.collider != null){
						if(m_vehicle.wheelsState [3].hit.collider.gameObject.tag == "Entered"){
							entered = true;
						}else{
							entered = false;
						}
					}
				}
			}
		}

		// Alignment needs all four rays, each within 2 units, to hit colliders tagged FrontCheck,
		// LeftCheck, RightCheck and BackCheck in turn; any miss or other tag leaves parking false.
		if (Physics.Raycast (frontRay.position, frontRay.forward, out hitF, 2f)) {	// Checking Is it Front Hit

			if(hitF.transform.tag == "FrontCheck"){														// Is it FrontCheck
				
				if(Physics.Raycast(leftRay.position, leftRay.forward, out hitL, 2f)){	// Checking Is it Left Hit
					
					if(hitL.transform.tag == "LeftCheck"){												// Is it LeftCheck
						
						if(Physics.Raycast (rightRay.position, rightRay.forward, out hitR, 2f)){ // Checking Is it Right Hit
							
							if(hitR.transform.tag == "RightCheck"){										// Is is RightCheck
								
								if(Physics.Raycast(backRay.position, backRay.forward, out hitB, 2f)){	// Checking Is it Back Hit
									
									if(hitB.transform.tag == "BackCheck"){									// Is it BackCheck
										
										
										parking = true;
										
									}else{
										parking = false;
									}
									
								}else{
									parking = false;
								}
								
							}else{
								parking = false;
							}
							
							
						}else{
							parking = false;
						}
						
					}else{
						parking = false;
					}
					
				}else{
					parking = false;
				}
				
			}else{
				parking = false;
			}
			
			
		}else{																						// If not, Is parking false
			parking = false;
		}

	}
	void Update(){
		if (entered) { //Parking


			// chosenCamera 1 shows the 3D info canvas and any other value shows the 2D one; both
			// are hidden while the car is outside the area.
			if(manager.chosenCamera == 1){
				infoCanvas.GetComponent<CanvasGroup>().alpha = 1;
				infoCanvas_2D.GetComponent<CanvasGroup>().alpha = 0;
			}else{
				infoCanvas.GetComponent<CanvasGroup>().alpha = 0;
				infoCanvas_2D.GetComponent<CanvasGroup>().alpha = 1;
			}
			// Under half a second the fill is hidden and 0% is shown. Otherwise progress is
			// parkingTime/parkTime, e.g. 1.5 s of 3 gives 0.5 and "50.0%".
			if(parkingTime < 0.5f){
				sliderFillImage.enabled = false;
				sliderFillImage_2D.enabled = false;
				percentText.text = "0%";
				
				percentText_2D.text = "0%";
			}else{
				slider.value = parkingTime / parkTime;
				slider_2D.value = parkingTime / parkTime;
				sliderFillImage.enabled = true;
				sliderFillImage_2D.enabled = true;
				percentText.text = (slider.value * 100).ToString("F1") + "%";
				
				percentText_2D.text = (slider_2D.value * 100).ToString("F1") + "%";
			}
			
		}else{
			infoCanvas.GetComponent<CanvasGroup>().alpha = 0;
			infoCanvas_2D.GetComponent<CanvasGroup>().alpha = 0;
		}
		if (!parked) {
			if(parking){
				// Past 75% of parkTime, which is 2.25 s of 3, the manager brakes the car unless
				// gas is held.
				if(!manager.gasPressed && parkingTime > (parkTime * 75 / 100)){
					manager.LogicBrakeDown();
				}
				parkingTime += Time.deltaTime;
				
			}else{
				// Losing alignment drains progress at the same rate it was earned, floored at zero
				// below.
				parkingTime -= Time.deltaTime;
			}
			
			if(parkingTime < 0.0f){
				parkingTime = 0.0f;
			}
			
			if(parkingTime >= parkTime){
				parked = true;
				manager.WinGame();
			}
		}
	}
	
	void OnCollisionEnter(Collision other){
		
		// Either the collided object or its parent may carry the Accident tag. Retagging it as
		// hitted means further contacts during the next second do not count again.
		if(other.gameObject.tag != null && other.gameObject.tag == "Accident"){
			UpdateDamage ();
			GameManager.hitCount ++;
			
			Handheld.Vibrate ();
			
			GoogleAnalytics.Client.SendEventHit ("GamePlay", "Hit", string.Empty, 0);
			audioSource.Play ();
			manager.UpdateHitCountHud ();
			other.gameObject.tag = "hitted";
			StartCoroutine(RestoreAccidentTag(other.transform,1f));
		}else{
			if(other.gameObject.transform.parent != null && other.gameObject.transform.parent.tag != null && other.gameObject.transform.parent.tag == "Accident"){
				UpdateDamage ();
				
				GameManager.hitCount ++;
				
				Handheld.Vibrate ();
				
				GoogleAnalytics.Client.SendEventHit ("GamePlay", "Hit", string.Empty, 0);
				audioSource.Play ();
				manager.UpdateHitCountHud ();
				other.gameObject.transform.parent.tag = "hitted";
				StartCoroutine(RestoreAccidentTag(other.transform.parent,1f));
			}
		}
		
	}
	
	/// <summary>
	/// Waits delayTime seconds, then sets the tag back to Accident so the object can register a hit
	/// again.
	/// </summary>
	IEnumerator RestoreAccidentTag(Transform toRecover, float delayTime){
		
		// to recover collider tag
		yield return new WaitForSeconds (delayTime);
		toRecover.gameObject.tag = "Accident";
		
	}
	
	void UpdateDamage(){
		// ChosenCar 1 to 5 selects the matching CarNDuration key, which is lowered by 5 per hit,
		// e.g. 100 to 95. Other values change nothing, but the damage bar is still refreshed.
		switch (PlayerPrefs.GetInt ("ChosenCar")) {
		case 1:
			PlayerPrefs.SetInt("Car1Duration", PlayerPrefs.GetInt("Car1Duration") - 5);
			break;
			
		case 2:
			PlayerPrefs.SetInt("Car2Duration", PlayerPrefs.GetInt("Car2Duration") - 5);
			break;
			
		case 3:
			PlayerPrefs.SetInt("Car3Duration", PlayerPrefs.GetInt("Car3Duration") - 5);
			break;
			
		case 4:
			PlayerPrefs.SetInt("Car4Duration", PlayerPrefs.GetInt("Car4Duration") - 5);
			break;
			
		case 5:
			PlayerPrefs.SetInt("Car5Duration", PlayerPrefs.GetInt("Car5Duration") - 5);
			break;
			
		default:
			break;
			
		}
		
		manager.UpdateInGameDamageBar ();
		
	}
}
