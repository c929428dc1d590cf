using UnityEngine;

[AddComponentMenu("Vehicle Physics/Standard Input",31)]

public class CarInput : MonoBehaviour
{
	// NOTE: All input is based on buttons or axes. In the case of mobile devices you should be able
	// to create virtual controls with GUI code or ControlFreak2 and send input to this script.
	// If you prefer to modify VPStandardInput instead, just follow the same approach.
	
	// Data bus channels
	private const int InputChannel = 0;
	private const int VehicleChannel = 1;

	// Slots in the input channel
	private const int InputSteer = 0;
	private const int InputThrottle = 1;
	private const int InputBrake = 2;
	private const int InputHandbrake = 3;
	private const int InputClutch = 4;
	private const int InputGear = 5;
	private const int InputIgnition = 8;
	
	private VPVehicleBase	m_vehicle = null;
	
	[HideInInspector] public bool reverse;
	
	[HideInInspector]
	public enum IgnitionKey { Off = 0, Drive = 1, Ignite = 2 };		// We can also use this in code as (int) IgnitionKey.xxx
	
	private bool		m_handbrakeLock;		// For toggling handbrake
	private bool		m_ignitionKeyReleased;	// For "click" style ignition
	

	private bool		m_handbrakeButtonDown;	// For toggling handbrake

	
	private bool brakePressed = false;
	private bool gasPressed = false;
	
	[HideInInspector] 
	public int handBrake = 0;
	[HideInInspector]
	public int gear = 0;

	private float steerInput;
	private float throttleInput;
	private float brakeInput;
	private float handbrakeInput;
	private float clutchInput;
	private bool canReverse;
	
	
	[HideInInspector]
	public IgnitionKey externalIgnition = IgnitionKey.Drive;
	
	void OnEnable ()
	{
		
		m_vehicle = GetComponent <VPVehicleBase>();
		if (m_vehicle == null) {
			Debug.LogError ("CarInput requires a VPVehicleBase-derived component such as VPVehicleController");
			enabled = false;
			return;
		} 

		gear = 0;
		m_vehicle.data.Get(InputChannel)[InputGear] = 0;
		handBrake = 0;
	}
	
	void FixedUpdate ()
	{
		bool controlPressed = Input.GetKey (KeyCode.LeftControl) ||
					Input.GetKey (KeyCode.RightControl);
		

		int[] input = m_vehicle.data.Get(InputChannel);
		int[] vehicleData = m_vehicle.data.Get(VehicleChannel); 
		
		float velZ = vehicleData[0]/1000.0f;	
		int ignite = m_vehicle.data.Get(InputChannel, InputIgnition);
		bool canControlCar = true;
		if (gasPressed) {
			if(velZ <-0.01f && vehicleData[9] >=0 ){
				brakeInput = 1;
				throttleInput = 0;
				
			}else if(velZ > 0.01f && vehicleData[9] < 0){
				brakeInput = 1;
				throttleInput = 0;
				
			}else{ 
				throttleInput = 1;
				brakeInput = 0;
				
			}
		} else if(brakePressed){
			brakeInput = 1;
			throttleInput = 0;
			
		}else{
			brakeInput = 0;
			throttleInput = 0;
		}
		if (handBrake == 0) {
			handbrakeInput = 0;		
		} else if (handBrake == 1) {
			handbrakeInput = 1;
		}


		

		if (velZ > 0.5f) {
			canReverse = false;
		} else {
			canReverse = true;
		}
		
		if (canControlCar)
		{	
			
			// Clearly there is a lot of logically-equivalent but more complicated ways to
			// map advanced input devices to Vehicle Physics.
			
			// It is up to you how to implement the ignition switch, clutch, gear selection.
			// I have implemented a simple automatic ignition and released button on
			// parking so people can enjoy the vehicle without much hassling.
			if (!controlPressed)
			{
				switch(ignite)
				{
				case -1:		// parking
					// Start engines automatically with full battery
					externalIgnition = IgnitionKey.Drive;
					m_ignitionKeyReleased = false;
					break;
					
				case 0:		// neutral
					if (m_ignitionKeyReleased) {
						externalIgnition = IgnitionKey.Ignite;
					}
					break;
					
				default:
					break;

				}
				
			}
			else if(ignite == 0)		// control pressed while at neutral
			{
				// Turn engines off by holding control at neutral
				externalIgnition = IgnitionKey.Off;
			}
		}
		else
		{
			// Start engines automatically with full battery
			if(ignite == 1){
				externalIgnition = IgnitionKey.Drive;
			}
			m_ignitionKeyReleased = true;
		}
		
		input [InputSteer] = (int) (steerInput * 10000f);
		input [InputThrottle] = (int) (throttleInput * 10000f);
		input [InputBrake] = (int) (brakeInput * 10000f);
		input [InputHandbrake] = (int) (handbrakeInput * 10000f);
		input [InputClutch] = (int) (clutchInput * 10000f);


		input[InputIgnition] = (int) externalIgnition - 1;
	}


	public void GasDown(){
		gasPressed = true;
	}
	public void GasUp(){
		gasPressed = false;
	}
	public void BrakeDown(){
		brakePressed = true;
	}
	public void BrakeUp(){
		brakePressed = false;
	}

	public void Gear(){
		int[] input = m_vehicle.data.Get(InputChannel);
		switch (gear) {
		case 0:
			if(canReverse == true){
				gear = -1;
				input[InputGear] = -1;
			}
			break;

		case -1:
			gear = 0;
			input[InputGear] = 0;
			break;
			
			default:
			gear = 0;
			input[InputGear] = 0;
			break;
			
		}
		
	}
	public void Handbrake(){
		switch (handBrake) {
		case 0:
			handBrake = 1;
			break;
			
		case 1:
			handBrake = 0;
			break;
			
			default:
			handBrake = 0;
			break;
			
		}
		
	}
	public void Steer(float input){
		steerInput = input;
	}
}
