/*
 * Runs one level of a car-driving game from load to exit. Awake loads the level prefab and car
 * chosen in PlayerPrefs, paints the car, collects its light flares, cameras and the six on-screen
 * control layouts, then applies the starting game state. Each frame, Update swaps to a rear camera
 * in reverse, turns touch-wheel, tilt or arrow input into a steering value for CarInput, drains
 * oil while the gas is held, and starts the loss flow at three hits. Winning and losing both wait
 * for an interstitial ad to close, or for a short delay when none is loaded. After that, result
 * menus are revealed in timed Invoke steps. Coins, stars, oil, per-car durations and unlocked
 * levels are stored in PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

/// <summary>
/// Every GameObject.Find, FindGameObjectWithTag and FindChild call below uses a fixed name, tag or
/// child path. The scene and the car prefabs must contain those objects, or the lookups fail during
/// Awake.
/// </summary>
public class GameManager : MonoBehaviour
{
	//Managers
	private Transform carPos;
	/// <summary>
	/// Clone of the "Levels/LevelN" prefab made in InitLevel. Its "StartPosition" and
	/// "ParkArea/ParkInfoCanvas" children place the car and the info canvas.
	/// </summary>
	[HideInInspector]
	public GameObject level;
	/// <summary>
	/// Car clone made in InstantiateCar. Lights, paint, cameras, the steering wheel mesh and the
	/// CarInput and VPVehicleController components are all looked up as children or components of
	/// this object.
	/// </summary>
	[HideInInspector]
	public GameObject car;

	//Chosen
	[HideInInspector]
	public int chosenCar;
	/// <summary>
	/// Car slot 1 to 5 taken from PlayerPrefs "ChosenCar". UpdateWinDamage uses it to pick the
	/// matching "CarNDuration" key.
	/// </summary>
	[HideInInspector]
	public int chosenCamera;
	/// <summary>
	/// Camera mode 1 to 5 as handled by UpdateCurrentCam: 1 is the main follow camera, 2 the driver
	/// camera, 3 the hood camera, 4 the ground camera and 5 the top camera. Any other value falls
	/// back to the main camera.
	/// </summary>
	[HideInInspector]
	public int chosenControl;

	//Cameras
	[HideInInspector]
	public GameObject cameraMain;
	/// <summary>
	/// The four cameras from driverCam to topCam are children of the car found in InitCamerasGO.
	/// backCamera is different: Start finds it under the "DangerCheck" tagged object.
	/// </summary>
	[HideInInspector]
	public GameObject driverCam;
	[HideInInspector]
	public GameObject hoodCam;
	[HideInInspector]
	public GameObject groundCam;
	[HideInInspector]
	public GameObject topCam;
	[HideInInspector]
	public GameObject backCamera;

	//Icons
	[HideInInspector]
	public Image DangerIcon;

	//Controls
	private GameObject control1;
	/// <summary>
	/// Six control layouts, tagged Control1 to Control6. UpdateControl keeps exactly one of them
	/// active. Layouts 1 and 2 have a touch wheel, 3 and 4 use tilt, and 5 and 6 use arrow buttons.
	/// </summary>
	private GameObject control2;
	private GameObject control3;
	private GameObject control4;
	private GameObject control5;
	private GameObject control6;

	//Hud
	private Text hitCountHud;

	/// <summary>
	/// CarInput on the car. It receives the steering value every frame plus gas, brake, gear and
	/// handbrake presses. Awake fetches it only after the controls and game state are set up.
	/// </summary>
	private CarInput inputScript;

	//Hit
	[HideInInspector]
	public static int hitCount;

	//Loading
	private GameObject loadingScreen;

	//Info
	private GameObject info_2d;

	//Oil
	private bool dripOil;
	/// <summary>
	/// Oil drip threshold in seconds of gas time. It starts at 0, so the first drip happens on the
	/// first frame the gas is held. After each drip it is set to dripTime + 3.
	/// </summary>
	private float dripRate;
	/// <summary>
	/// Total seconds the gas has been held. It only grows while dripOil is true and is never reset,
	/// so releasing and pressing the gas again continues the same three-second cycle.
	/// </summary>
	private float dripTime;

	//HUD
	private GameObject inGameOilBar;
	/// <summary>
	/// Inner bar of the HUD damage gauge. It is scaled on y in 5-point steps by
	/// UpdateInGameDamageBar.
	/// </summary>
	private GameObject inGameDamageBar;

	//Level Info Canvas
	private Text coinText;
	/// <summary>
	/// Large level title that fades out shortly after the level starts.
	/// </summary>
	private Text levelInfo1Big;
	/// <summary>
	/// Small level label that stays on screen while playing and is hidden while paused.
	/// </summary>
	private Text levelInfo2Small;

	//GameState
	private GameState gameState;

	//Canvas
	private GameObject canvas;
	/// <summary>
	/// HUD, lose, win and pause menus are switched on and off only through CheckGameState.
	/// </summary>
	private GameObject hudMenu;
	private GameObject loseMenu;
	private GameObject winMenu;
	private GameObject pauseMenu;

	//Controls
	private GameObject currentControl;

	/// <summary>
	/// Each control layout has its own gear, handbrake, gas and brake images. The button handlers
	/// update all six copies, so the active layout always shows the current state.
	/// </summary>
	private Image gearImage1;
	private Image handbrakeImage1;

	private Image gearImage2;
	private Image handbrakeImage2;

	private Image gearImage3;
	private Image handbrakeImage3;

	private Image gearImage4;
	private Image handbrakeImage4;

	private Image gearImage5;
	private Image handbrakeImage5;

	private Image gearImage6;
	private Image handbrakeImage6;

	private Image gasImage1;
	private Image brakeImage1;

	private Image gasImage2;
	private Image brakeImage2;

	private Image gasImage3;
	private Image brakeImage3;

	private Image gasImage4;
	private Image brakeImage4;

	private Image gasImage5;
	private Image brakeImage5;

	private Image gasImage6;
	private Image brakeImage6;

	/// <summary>
	/// Drives the brake light flares through CheckReverseAndBrake. BrakeDown and LogicBrakeDown set
	/// it, and BrakeUp clears it.
	/// </summary>
	private bool brakeLit;
	/// <summary>
	/// Drives the reverse light flares. Gear sets it to true when CarInput reports gear -1 and to
	/// false for gear 0.
	/// </summary>
	private bool reverseLit;

	//Images
	private Sprite gas;
	/// <summary>
	/// Sprites swapped onto the control images on press and release. They are loaded from Resources
	/// "Hud/..." near the end of Awake.
	/// </summary>
	private Sprite gasDown;
	private Sprite brake;
	private Sprite brakeDown;
	private Sprite gearD;
	private Sprite gearR;
	private Sprite handbrakeOn;
	private Sprite handbrakeOff;

	/// <summary>
	/// The car's 3D steering wheel mesh, rotated on z by the steering value times 270. A full-left
	/// value of -1 gives 270 degrees.
	/// </summary>
	private GameObject steeringWheelGO;

	//Audio
	private AudioSource selfAudioSource;
	/// <summary>
	/// Looping city ambiance, created in Awake at volume 0.35 and started in Start.
	/// </summary>
	private AudioSource cityAmbiance;

	//WinMenu
	private GameObject success_w;
	/// <summary>
	/// Pieces of the win menu. WinPhaseFirst hides them all, and WinPhase2 to WinPhase7 show them
	/// again 0.3 seconds apart.
	/// </summary>
	private GameObject star_w;
	private GameObject coin_w;
	private GameObject coinText_w;
	private GameObject damage_w;
	private GameObject damageBG_w;
	private GameObject damageBar_w;
	private GameObject oil_w; 
	private GameObject oilBG_w;
	private GameObject oilBar_w;
	private GameObject rightMenus_w;

	//Win/Lose
	private GameObject winScreen;
	/// <summary>
	/// Overlays shown while waiting for the ad before the win or lose menu appears.
	/// </summary>
	private GameObject loseScreen;

	//ADMOB
	private GoogleMobileAdBanner banner;
	/// <summary>
	/// Static flag shared by every GameManager. OnInterstitialsLoaded sets it and
	/// OnInterstitialsOpened clears it. WinDelay and LostDelay read it to decide whether to show an
	/// ad.
	/// </summary>
	public static bool InterIsReady;
	/// <summary>
	/// Marks which result flow is waiting on the ad. OnInterstitialsClosed resumes the pending flow
	/// and clears the flag.
	/// </summary>
	private bool WinBool;
	private bool LoseBool;
	
	/// <summary>
	/// Created only in the random branch of Awake, about one run in three. Otherwise it stays null
	/// and PlayRandomAmbiance is never scheduled.
	/// </summary>
	private AudioSource randomAmbiance;

	/// <summary>
	/// Light flares filled by InitLights according to the car prefab type. They stay null for types
	/// outside 1 to 12.
	/// </summary>
	private LensFlare[] brakes;
	private LensFlare[] reverses;

	//Level
	private GameObject lvl_Obj;

	//Canvases
	private GameObject infoCanvas;

	/// <summary>
	/// Two-digit material name from "00" to "12", chosen from the slot's "CarNTexture" pref. Loaded
	/// as Resources "CarMaterial/" plus this value.
	/// </summary>
	private string instantiatedTextureNo;

	/// <summary>
	/// Ensures the three-hit check in Update triggers LostGame and its analytics event only once.
	/// </summary>
	private bool lostCalled;

	//VehicleController
	private VPVehicleController carController;
	private VPWheelCollider wheel_fr, wheel_fl, wheel_rr, wheel_rl;
	/// <summary>
	/// Prefab number 1 to 12 actually spawned, set in InstantiateCar. InitLights and the paint step
	/// of UpdateCarTexture switch on it because light names and material slots differ per prefab.
	/// </summary>
	private int instantiatedCarType;

	/// <summary>
	/// Paint-carrying renderers of the spawned car. This is one body renderer, plus a tailgate
	/// renderer for types 1 and 4.
	/// </summary>
	private Renderer[] carVisual;

	/// <summary>
	/// Mirrors whether the gas button is held. Set by GasDown and GasUp alongside dripOil.
	/// </summary>
	[HideInInspector]
	public bool gasPressed;
	/// <summary>
	/// Arrow-button hold flags for control layouts 5 and 6. If both are held, left wins in Update.
	/// </summary>
	private bool LeftDown;
	private bool RightDown;
	/// <summary>
	/// Steering value from -1 to 1 for the arrow layouts. It moves at 5 units per second toward the
	/// held side, or back toward 0 when no arrow is held.
	/// </summary>
	private float arrowSteer;

	/// <summary>
	/// The next-level, retry and main-menu buttons set AudioListener.volume to 0 before loading a
	/// scene. AudioListener.volume is global, so it must be restored to 1 when the new scene's
	/// manager is enabled.
	/// </summary>
	void OnEnable()
    {
        AudioListener.volume = 1.0f; 
    }
	
	/// <summary>
	/// Setup order matters. The level must exist before the car is placed on its start marker. The
	/// car must exist before its lights, paint and cameras are read. The controls must be chosen
	/// before CheckGameState enables currentControl.
	/// </summary>
	private void Awake()
	{
		//ADMOB
		Resources.UnloadUnusedAssets();
		// Initialises the ad plugin and creates a smart banner at the top. ShowOnLoad is false, so
		// the banner appears only when CheckGameState enters the paused state.
		GoogleMobileAd.Init();
		banner = GoogleMobileAd.CreateAdBanner(TextAnchor.UpperCenter,GADBannerSize.SMART_BANNER);
		banner.ShowOnLoad = false;
		// Both light flags start false, so the CheckReverseAndBrake call later in Awake turns
		// every brake and reverse flare off.
		brakeLit=false;
		reverseLit = false;

		// Time.timeScale is global and survives scene loads. Pause and loss set it to 0.01, so
		// each new level starts by restoring normal speed.
		Time.timeScale = 1f;

		dripOil = false;

		// hitCount is static and keeps its value across scene reloads, so it is zeroed for each
		// new attempt.
		hitCount = 0;

		// An unset pref reads as 0, which UpdateCurrentCam treats like camera 1. CameraButton
		// ignores it until a camera is chosen.
		chosenCamera = PlayerPrefs.GetInt("Camera");

		// GameObject.Find only finds active objects, so "Canvas" must be active in the scene.
		// Every menu below is located by a fixed child name under it.
		canvas = GameObject.Find("Canvas");
		levelInfo1Big = canvas.transform.FindChild("LevelInfo").GetComponent<Text>();
		levelInfo2Small = canvas.transform.FindChild("LevelInfo2").GetComponent<Text>();

		hudMenu = canvas.transform.FindChild("HUD").gameObject;

		DangerIcon = hudMenu.transform.FindChild("DangerIcon").GetComponent<Image>();
		// The danger icon starts hidden.
		DangerIcon.enabled = false;

		// FindGameObjectWithTag also returns only active objects. "Info2D" must therefore be
		// active at load; CheckGameState then toggles it.
		info_2d = GameObject.FindGameObjectWithTag("Info2D");

		// Each bar is the "Bar" child of its gauge, so scaling it shrinks the filled part while
		// the gauge frame stays.
		inGameOilBar = hudMenu.transform.FindChild("OilBar").FindChild("Bar").gameObject;
		inGameDamageBar = hudMenu.transform.FindChild("DamageBar").FindChild("Bar").gameObject;

		loseMenu = canvas.transform.FindChild("LoseMenu").gameObject;
		winMenu = canvas.transform.FindChild("WinMenu").gameObject;

		hitCountHud = hudMenu.transform.FindChild("HitCount").GetComponent<Text>();

		//WinMenu
		success_w = winMenu.transform.FindChild("SuccessText").gameObject;

		star_w = winMenu.transform.FindChild("Left").FindChild("Star").gameObject;
		coin_w = winMenu.transform.FindChild("Left").FindChild("Coin").gameObject;
		coinText_w = winMenu.transform.FindChild("Left").FindChild("CoinText").gameObject;

		damage_w = winMenu.transform.FindChild("Left").FindChild("DamageIcon").gameObject;
		damageBG_w = winMenu.transform.FindChild("Left").FindChild("DamageBarBG").gameObject;
		damageBar_w = damageBG_w.transform.FindChild("DamageBarIn").gameObject;

		oil_w = winMenu.transform.FindChild("Left").FindChild("OilIcon").gameObject;
		oilBG_w = winMenu.transform.FindChild("Left").FindChild("OilBarBG").gameObject;
		oilBar_w = oilBG_w.transform.FindChild("OilBarIn").gameObject;

		rightMenus_w = winMenu.transform.FindChild("Right").gameObject;

		//Loading
		loadingScreen = GameObject.Find("Loading");
		// Found while still active, then hidden. The scene-change buttons show it again before
		// their one-second delayed load.
		loadingScreen.SetActive(false);

		//Win/Lose
		winScreen = canvas.transform.FindChild("WinScreen").gameObject;
        // The win and lose overlays start hidden and are shown only between a result and the end
        // of its ad wait.
        winScreen.SetActive(false);

         loseScreen = canvas.transform.FindChild("LoseScreen").gameObject;
        loseScreen.SetActive(false);

		pauseMenu = canvas.transform.FindChild("PauseMenu").gameObject;

		// InitLevel must run first because InstantiateCar spawns the car at the level's
		// StartPosition.
		InitLevel();

		// InstantiateCar sets car and instantiatedCarType, which InitLights and UpdateCarTexture
		// switch on.
		InstantiateCar();
		InitLights();
		UpdateCarTexture();
		// Camera objects come from the spawned car, so they must be collected after InstantiateCar
		// and before targets and the active camera are set.
		InitCamerasGO();
		InitCameraTargets();
		UpdateCurrentCam();
		// InitControls finds all six layouts while they are active. UpdateControl then keeps one
		// and sets currentControl, which CheckGameState uses in the next step.
		InitControls();
		UpdateControl();

		// Applies the playing state: HUD and control visible, every result and pause menu hidden,
		// banner hidden.
		gameState = GameState.playing;
		CheckGameState();

		// GetComponent returns null if the car prefab lacks CarInput. The gas, brake, gear,
		// handbrake and steering calls all depend on this reference.
		inputScript = car.GetComponent<CarInput>();

		ShowLevelInfo();
		UpdateInGameOilBar();
		UpdateInGameDamageBar();

		// The ignition clip is assigned here but only played in Start. Start runs after every
		// object's Awake.
		selfAudioSource = gameObject.AddComponent<AudioSource>();
		selfAudioSource.clip = Resources.Load<AudioClip>("Audio/ignition");
		selfAudioSource.loop = false;
		selfAudioSource.playOnAwake = false;


		cityAmbiance= gameObject.AddComponent<AudioSource>();
		cityAmbiance.clip = Resources.Load<AudioClip>("Audio/city_ambiance");
		cityAmbiance.loop = true;
		cityAmbiance.volume=0.35f;
		cityAmbiance.playOnAwake = false;

		// Random.Range with int arguments excludes the upper bound, so this gives 0 to 99. Values
		// below 33 mean a 33% chance of an extra ambiance clip. Inside, below 60 picks
		// construction, so overall about 19.8% construction, 13.2% train and 67% none.
		if(UnityEngine.Random.Range(0,100)<33){
			
			Debug.Log("randomAmbiance");

			if(UnityEngine.Random.Range(0,100)<60){
				Debug.Log("construction");
				randomAmbiance = gameObject.AddComponent<AudioSource>();
				randomAmbiance.loop = false;
				randomAmbiance.playOnAwake = false;
				randomAmbiance.clip = Resources.Load<AudioClip>("Audio/construction");
				// The extra clip starts 7 seconds in via PlayRandomAmbiance. Invoke uses scaled
				// time, so pausing stretches this delay.
				Invoke("PlayRandomAmbiance",7f);
				

			}
			else{
				Debug.Log("train");
				randomAmbiance = gameObject.AddComponent<AudioSource>();
				randomAmbiance.loop = false;
				randomAmbiance.playOnAwake = false;
				randomAmbiance.clip = Resources.Load<AudioClip>("Audio/train");
				Invoke("PlayRandomAmbiance",7f);		

			}
			
			// Reached only when one of the two branches above has created randomAmbiance, so the
			// reference is never null here.
			randomAmbiance.volume = 1f;


		}
		
		

		// HUD sprites are loaded by fixed path before the first button handler can swap them onto
		// the control images.
		handbrakeOn = Resources.Load<Sprite>("Hud/handbrakeOn");
		handbrakeOff = Resources.Load<Sprite>("Hud/handbrakeOff");
		gas = Resources.Load<Sprite>("Hud/gas");
		gasDown = Resources.Load<Sprite>("Hud/gasDown");
		brake = Resources.Load<Sprite>("Hud/brake");
		brakeDown = Resources.Load<Sprite>("Hud/brakeDown");
		gearD = Resources.Load<Sprite>("Hud/gearD");
		gearR = Resources.Load<Sprite>("Hud/gearR");

		// Turns every flare off, because both light flags were set false at the top of Awake.
		CheckReverseAndBrake();
		UpdateHitCountHud ();

		// These are static plugin events. OnDestroy removes each handler, so a reloaded scene does
		// not leave calls aimed at the destroyed manager.
		GoogleMobileAd.OnInterstitialLoaded += OnInterstitialsLoaded;
		GoogleMobileAd.OnInterstitialClosed += OnInterstitialsClosed;
		GoogleMobileAd.OnInterstitialOpened += OnInterstitialsOpened;
		GoogleMobileAd.OnInterstitialFailedLoading += InterFailed;
		// Starts loading the first interstitial so one may be ready by the time the level ends.
		GoogleMobileAd.LoadInterstitialAd();

	}

	/// <summary>
	/// On a failed load, another load is requested straight away. This repeats for every failure.
	/// </summary>
	private void InterFailed()
	{

		GoogleMobileAd.LoadInterstitialAd();
	}

	/// <summary>
	/// WinDelay and LostDelay check this flag to decide between showing the ad and continuing after
	/// a short delay.
	/// </summary>
	private void OnInterstitialsLoaded()
	{
		InterIsReady = true;
	}

	/// <summary>
	/// An opened ad is used up. The flag is cleared and the next one starts loading at once, so a
	/// later result in the same scene can show it.
	/// </summary>
	private void OnInterstitialsOpened()
	{
		InterIsReady =false;
		GoogleMobileAd.LoadInterstitialAd();
	}

	/// <summary>
	/// Resumes whichever result flow was waiting on the ad, 0.5 seconds after close. The flag is
	/// reset so a second close does nothing.
	/// </summary>
	private void OnInterstitialsClosed()
	{
		GoogleMobileAd.LoadInterstitialAd();

		if(WinBool){
			Invoke("WinPhaseFirst",0.5f);
			WinBool = false;
		}
		else if(LoseBool){
			Invoke("LostGame2",0.5f);
			LoseBool = false;
		}
	}

	/// <summary>
	/// Scheduled from Awake 7 seconds after load. It only runs when randomAmbiance was created.
	/// </summary>
	private void PlayRandomAmbiance(){
		Debug.Log("random started");
		randomAmbiance.Play();
	}

	/// <summary>
	/// Builds the level from PlayerPrefs "LevelToOpen". For example, 7 loads "Levels/Level7", and
	/// an unset pref gives "Levels/Level0". The clone keeps the prefab's own position and rotation.
	/// </summary>
	private void InitLevel(){
		GameObject levelPrefab =  Resources.Load<GameObject>("Levels/Level" +PlayerPrefs.GetInt ("LevelToOpen"));
		level = Instantiate(levelPrefab,levelPrefab.transform.position,levelPrefab.transform.rotation) as GameObject;
			
		// The spawn point is the clone's "StartPosition" child. Its height is forced to 2 so the
		// car always drops in from the same y, whatever the marker's height.
		carPos = level.transform.FindChild("StartPosition");

		carPos.position = new Vector3(carPos.position.x,2,carPos.position.z);

		// The info canvas is moved onto the level's park-area marker. This requires "InfoCanvas"
		// to be tagged and active at load.
		infoCanvas = GameObject.FindGameObjectWithTag("InfoCanvas");
		infoCanvas.transform.position = level.transform.FindChild("ParkArea").FindChild("ParkInfoCanvas").position;
	}

	/// <summary>
	/// Fills the brake and reverse flare arrays from the car's "Lights" child. Each prefab type has
	/// its own set: most have white1 and white2 with red1 to red4. Types 3, 7, 8 and 9 have only
	/// red1 and red2. Type 11 has four whites and uses red1 and red4. Type 12 has four whites and
	/// ten reds.
	/// </summary>
	private void InitLights(){
		// instantiatedCarType comes from InstantiateCar. If no prefab was spawned, the default
		// branch leaves both arrays null.
		switch (instantiatedCarType)
		{
		case 1:
			reverses = new LensFlare[2];
			reverses[0]= car.transform.FindChild("Lights").FindChild("white1").GetComponent<LensFlare>();
			reverses[1] = car.transform.FindChild("Lights").FindChild("white2").GetComponent<LensFlare>();

			brakes = new LensFlare[4];
			brakes[0]= car.transform.FindChild("Lights").FindChild("red1").GetComponent<LensFlare>();
			brakes[1] = car.transform.FindChild("Lights").FindChild("red2").GetComponent<LensFlare>();
			brakes[2] = car.transform.FindChild("Lights").FindChild("red3").GetComponent<LensFlare>();
			brakes[3] = car.transform.FindChild("Lights").FindChild("red4").GetComponent<LensFlare>();

			break;
		case 2:
			reverses = new LensFlare[2];
			reverses[0]= car.transform.FindChild("Lights").FindChild("white1").GetComponent<LensFlare>();
			reverses[1] = car.transform.FindChild("Lights").FindChild("white2").GetComponent<LensFlare>();

			brakes = new LensFlare[4];
			brakes[0]= car.transform.FindChild("Lights").FindChild("red1").GetComponent<LensFlare>();
			brakes[1] = car.transform.FindChild("Lights").FindChild("red2").GetComponent<LensFlare>();
			brakes[2] = car.transform.FindChild("Lights").FindChild("red3").GetComponent<LensFlare>();
			brakes[3] = car.transform.FindChild("Lights").FindChild("red4").GetComponent<LensFlare>();

			break;
		// Type 3 has two brake flares, so the brakes array is shorter than for types 1 and 2.
		case 3:
			reverses = new LensFlare[2];
			reverses[0]= car.transform.FindChild("Lights").FindChild("white1").GetComponent<LensFlare>();
			reverses[1] = car.transform.FindChild("Lights").FindChild("white2").GetComponent<LensFlare>();

			brakes = new LensFlare[2];
			brakes[0]= car.transform.FindChild("Lights").FindChild("red1").GetComponent<LensFlare>();

			brakes[1] = car.transform.FindChild("Lights").FindChild("red2").GetComponent<LensFlare>();



			break;
		case 4:
			reverses = new LensFlare[2];
			reverses[0]= car.transform.FindChild("Lights").FindChild("white1").GetComponent<LensFlare>();

			reverses[1] = car.transform.FindChild("Lights").FindChild("white2").GetComponent<LensFlare>();


			brakes = new LensFlare[4];
			brakes[0]= car.transform.FindChild("Lights").FindChild("red1").GetComponent<LensFlare>();
			brakes[1] = car.transform.FindChild("Lights").FindChild("red2").GetComponent<LensFlare>();
			brakes[2] = car.transform.FindChild("Lights").FindChild("red3").GetComponent<LensFlare>();
			brakes[3] = car.transform.FindChild("Lights").FindChild("red4").GetComponent<LensFlare>();

			break;
		case 5:
			reverses = new LensFlare[2];
			reverses[0]= car.transform.FindChild("Lights").FindChild("white1").GetComponent<LensFlare>();
			reverses[1] = car.transform.FindChild("Lights").FindChild("white2").GetComponent<LensFlare>();

			brakes = new LensFlare[4];
			brakes[0]= car.transform.FindChild("Lights").FindChild("red1").GetComponent<LensFlare>();
			brakes[1] = car.transform.FindChild("Lights").FindChild("red2").GetComponent<LensFlare>();
			brakes[2] = car.transform.FindChild("Lights").FindChild("red3").GetComponent<LensFlare>();
			brakes[3] = car.transform.FindChild("Lights").FindChild("red4").GetComponent<LensFlare>();


			break;
		case 6:
			reverses = new LensFlare[2];
			reverses[0]= car.transform.FindChild("Lights").FindChild("white1").GetComponent<LensFlare>();
			reverses[1] = car.transform.FindChild("Lights").FindChild("white2").GetComponent<LensFlare>();

			brakes = new LensFlare[4];
			brakes[0]= car.transform.FindChild("Lights").FindChild("red1").GetComponent<LensFlare>();
			brakes[1] = car.transform.FindChild("Lights").FindChild("red2").GetComponent<LensFlare>();
			brakes[2] = car.transform.FindChild("Lights").FindChild("red3").GetComponent<LensFlare>();
			brakes[3] = car.transform.FindChild("Lights").FindChild("red4").GetComponent<LensFlare>();

			break;
		case 7:
			reverses = new LensFlare[2];
			reverses[0]= car.transform.FindChild("Lights").FindChild("white1").GetComponent<LensFlare>();
			reverses[1] = car.transform.FindChild("Lights").FindChild("white2").GetComponent<LensFlare>();

			brakes = new LensFlare[2];
			brakes[0]= car.transform.FindChild("Lights").FindChild("red1").GetComponent<LensFlare>();
			brakes[1] = car.transform.FindChild("Lights").FindChild("red2").GetComponent<LensFlare>();


			break;
		case 8:
			reverses = new LensFlare[2];
			reverses[0]= car.transform.FindChild("Lights").FindChild("white1").GetComponent<LensFlare>();
			reverses[1] = car.transform.FindChild("Lights").FindChild("white2").GetComponent<LensFlare>();

			brakes = new LensFlare[2];
			brakes[0]= car.transform.FindChild("Lights").FindChild("red1").GetComponent<LensFlare>();
			brakes[1] = car.transform.FindChild("Lights").FindChild("red2").GetComponent<LensFlare>();



			break;
		case 9:
			reverses = new LensFlare[2];
			reverses[0]= car.transform.FindChild("Lights").FindChild("white1").GetComponent<LensFlare>();
			reverses[1] = car.transform.FindChild("Lights").FindChild("white2").GetComponent<LensFlare>();

			brakes = new LensFlare[2];
			brakes[0]= car.transform.FindChild("Lights").FindChild("red1").GetComponent<LensFlare>();
			brakes[1] = car.transform.FindChild("Lights").FindChild("red2").GetComponent<LensFlare>();


			break;
		case 10:
			reverses = new LensFlare[2];
			reverses[0]= car.transform.FindChild("Lights").FindChild("white1").GetComponent<LensFlare>();
			reverses[1] = car.transform.FindChild("Lights").FindChild("white2").GetComponent<LensFlare>();

			brakes = new LensFlare[4];
			brakes[0]= car.transform.FindChild("Lights").FindChild("red1").GetComponent<LensFlare>();
			brakes[1] = car.transform.FindChild("Lights").FindChild("red2").GetComponent<LensFlare>();
			brakes[2] = car.transform.FindChild("Lights").FindChild("red3").GetComponent<LensFlare>();
			brakes[3] = car.transform.FindChild("Lights").FindChild("red4").GetComponent<LensFlare>();

			break;


		case 11:
			// Type 11 has four reverse flares. Its brake array holds red1 and red4, skipping red2
			// and red3.
			reverses = new LensFlare[4];
			reverses[0]= car.transform.FindChild("Lights").FindChild("white1").GetComponent<LensFlare>();
			reverses[1] = car.transform.FindChild("Lights").FindChild("white2").GetComponent<LensFlare>();
			reverses[2] = car.transform.FindChild("Lights").FindChild("white3").GetComponent<LensFlare>();
			reverses[3] = car.transform.FindChild("Lights").FindChild("white4").GetComponent<LensFlare>();

			brakes = new LensFlare[2];
			brakes[0]= car.transform.FindChild("Lights").FindChild("red1").GetComponent<LensFlare>();
			brakes[1] = car.transform.FindChild("Lights").FindChild("red4").GetComponent<LensFlare>();


			break;
		case 12:
			reverses = new LensFlare[4];
			reverses[0]= car.transform.FindChild("Lights").FindChild("white1").GetComponent<LensFlare>();
			reverses[1] = car.transform.FindChild("Lights").FindChild("white2").GetComponent<LensFlare>();
			reverses[2] = car.transform.FindChild("Lights").FindChild("white3").GetComponent<LensFlare>();
			reverses[3] = car.transform.FindChild("Lights").FindChild("white4").GetComponent<LensFlare>();

			// Type 12 has ten brake flares, red1 to red10. CheckReverseAndBrake loops over the
			// array length, so any count works.
			brakes = new LensFlare[10];
			brakes[0]= car.transform.FindChild("Lights").FindChild("red1").GetComponent<LensFlare>();
			brakes[1] = car.transform.FindChild("Lights").FindChild("red2").GetComponent<LensFlare>();
			brakes[2] = car.transform.FindChild("Lights").FindChild("red3").GetComponent<LensFlare>();
			brakes[3] = car.transform.FindChild("Lights").FindChild("red4").GetComponent<LensFlare>();
			brakes[4] = car.transform.FindChild("Lights").FindChild("red5").GetComponent<LensFlare>();
			brakes[5] = car.transform.FindChild("Lights").FindChild("red6").GetComponent<LensFlare>();
			brakes[6] = car.transform.FindChild("Lights").FindChild("red7").GetComponent<LensFlare>();
			brakes[7] = car.transform.FindChild("Lights").FindChild("red8").GetComponent<LensFlare>();
			brakes[8] = car.transform.FindChild("Lights").FindChild("red9").GetComponent<LensFlare>();
			brakes[9] = car.transform.FindChild("Lights").FindChild("red10").GetComponent<LensFlare>();


			break;
		// Unknown types keep whatever arrays were there before, which is null in a fresh scene.
		default:
			break;
		}
	}
	
	/// <summary>
	/// Runs after every Update. It clamps the five car duration prefs and "Oil" back up to 0 if
	/// anything pushed them negative, for example Oil -1 after a drip becomes 0. There is no upper
	/// clamp.
	/// </summary>
	private void LateUpdate()
	{
		if(PlayerPrefs.GetInt("Car1Duration")<0){
			PlayerPrefs.SetInt("Car1Duration",0);
		}

		if(PlayerPrefs.GetInt("Car2Duration")<0){
			PlayerPrefs.SetInt("Car2Duration",0);
		}

		if(PlayerPrefs.GetInt("Car3Duration")<0){
			PlayerPrefs.SetInt("Car3Duration",0);
		}

		if(PlayerPrefs.GetInt("Car4Duration")<0){
			PlayerPrefs.SetInt("Car4Duration",0);
		}

		if(PlayerPrefs.GetInt("Car5Duration")<0){
			PlayerPrefs.SetInt("Car5Duration",0);
		}

		if(PlayerPrefs.GetInt("Oil")<0){
			PlayerPrefs.SetInt("Oil",0);
		}
	}

	/// <summary>
	/// Shows "Level N" in both labels. The big one is visible for one second, then CloseBigInfo
	/// fades it over 0.8 seconds while the small one appears, and CloseBig deactivates it. Alpha is
	/// set to 1 first so the big label starts fully visible.
	/// </summary>
	private void ShowLevelInfo(){
		levelInfo1Big.color = new Color(levelInfo1Big.color.r, levelInfo1Big.color.g, levelInfo1Big.color.b, 1f);

		levelInfo1Big.text = "Level " + PlayerPrefs.GetInt("LevelToOpen");
		levelInfo2Small.text = "Level " + PlayerPrefs.GetInt("LevelToOpen");

		// The small label stays hidden until the big title starts to fade.
		levelInfo2Small.gameObject.SetActive(false);

		Invoke("CloseBigInfo",1);

	}

	private void CloseBigInfo(){
		// CrossFadeAlpha fades the renderer alpha to 0 over 0.8 seconds. The false argument makes
		// it use scaled time, so pausing slows the fade.
		levelInfo1Big.CrossFadeAlpha(0, 0.8f, false);
    	levelInfo2Small.gameObject.SetActive(true);
		// Deactivates the big label once the 0.8-second fade has finished.
		Invoke("CloseBig", 0.8f);
	}

	private void CloseBig(){
		levelInfo1Big.gameObject.SetActive(false);
	}

	/// <summary>
	/// Paints the spawned car in two steps. First, the slot's "CarNTexture" pref (0 to 12) sends an
	/// analytics event with the colour name and picks instantiatedTextureNo. Second, that material
	/// is placed into the paint slot of the prefab type. For example, slot 2 with Car2Texture 7
	/// gives "07", and prefab type 4 then gets "CarMaterial/07" in body slot 4 and tailgate slot 1.
	/// </summary>
	private void UpdateCarTexture(){

		//Chose and instantiate 
		switch(PlayerPrefs.GetInt("ChosenCar")){
			// Each car slot reads its own texture pref, but the index-to-name mapping is the same
			// for all five slots. A texture index outside 0 to 12 leaves instantiatedTextureNo
			// unchanged, which is null on a fresh scene.
			case 1:
					//Car1 textures
					switch(PlayerPrefs.GetInt("Car1Texture")){
					case 0:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 1", "Black", 0);
						instantiatedTextureNo = "00";
						break;
					case 1:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 1", "Blue", 0);
						instantiatedTextureNo = "01";
						break;
					case 2:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 1", "Green", 0);
						instantiatedTextureNo = "02";
						break;
					case 3:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 1", "LightGreen", 0);
						instantiatedTextureNo = "03";
						break;
					case 4:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 1", "LightMetallic", 0);
						instantiatedTextureNo = "04";
						break;
					case 5:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 1", "Metallic", 0);
						instantiatedTextureNo = "05";
						break;
					case 6:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 1", "Mint", 0);
						instantiatedTextureNo = "06";
						break;
					case 7:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 1", "Orange", 0);
						instantiatedTextureNo = "07";
						break;
					case 8:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 1", "Pink", 0);
						instantiatedTextureNo = "08";
						break;
					case 9:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 1", "Purple", 0);
						instantiatedTextureNo = "09";
						break;
					case 10:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 1", "Red", 0);
						instantiatedTextureNo = "10";
						break;
					case 11:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 1", "White", 0);
						instantiatedTextureNo = "11";
						break;
					case 12:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 1", "Yellow", 0);
						instantiatedTextureNo = "12";
						break;
					default:
						break;
				}
				break;
			case 2:
					//Car2 textures
					switch(PlayerPrefs.GetInt("Car2Texture")){
					case 0:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 2", "Black", 0);
						instantiatedTextureNo = "00";
						break;
					case 1:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 2", "Blue", 0);
						instantiatedTextureNo = "01";
						break;
					case 2:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 2", "Green", 0);
						instantiatedTextureNo = "02";
						break;
					case 3:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 2", "LightGreen", 0);
						instantiatedTextureNo = "03";
						break;
					case 4:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 2", "LightMetallic", 0);
						instantiatedTextureNo = "04";
						break;
					case 5:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 2", "Metallic", 0);
						instantiatedTextureNo = "05";
						break;
					case 6:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 2", "Mint", 0);
						instantiatedTextureNo = "06";
						break;
					case 7:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 2", "Orange", 0);
						instantiatedTextureNo = "07";
						break;
					case 8:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 2", "Pink", 0);
						instantiatedTextureNo = "08";
						break;
					case 9:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 2", "Purple", 0);
						instantiatedTextureNo = "09";
						break;
					case 10:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 2", "Red", 0);
						instantiatedTextureNo = "10";
						break;
					case 11:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 2", "White", 0);
						instantiatedTextureNo = "11";
						break;
					case 12:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 2", "Yellow", 0);
						instantiatedTextureNo = "12";
						break;
					default:
						break;
				}
				break;
			case 3:
					//Car3 textures
					switch(PlayerPrefs.GetInt("Car3Texture")){
					case 0:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 3", "Black", 0);
						instantiatedTextureNo = "00";
						break;
					case 1:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 3", "Blue", 0);
						instantiatedTextureNo = "01";
						break;
					case 2:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 3", "Green", 0);
						instantiatedTextureNo = "02";
						break;
					case 3:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 3", "LightGreen", 0);
						instantiatedTextureNo = "03";
						break;
					case 4:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 3", "LightMetallic", 0);
						instantiatedTextureNo = "04";
						break;
					case 5:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 3", "Metallic", 0);
						instantiatedTextureNo = "05";
						break;
					case 6:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 3", "Mint", 0);
						instantiatedTextureNo = "06";
						break;
					case 7:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 3", "Orange", 0);
						instantiatedTextureNo = "07";
						break;
					case 8:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 3", "Pink", 0);
						instantiatedTextureNo = "08";
						break;
					case 9:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 3", "Purple", 0);
						instantiatedTextureNo = "09";
						break;
					case 10:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 3", "Red", 0);
						instantiatedTextureNo = "10";
						break;
					case 11:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 3", "White", 0);
						instantiatedTextureNo = "11";
						break;
					case 12:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 3", "Yellow", 0);
						instantiatedTextureNo = "12";
						break;
					default:
						break;
				}
				break;
			case 4:
					//Car4 textures
					switch(PlayerPrefs.GetInt("Car4Texture")){
					case 0:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 4", "Black", 0);
						instantiatedTextureNo = "00";
						break;
					case 1:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 4", "Blue", 0);
						instantiatedTextureNo = "01";
						break;
					case 2:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 4", "Green", 0);
						instantiatedTextureNo = "02";
						break;
					case 3:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 4", "LightGreen", 0);
						instantiatedTextureNo = "03";
						break;
					case 4:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 4", "LightMetallic", 0);
						instantiatedTextureNo = "04";
						break;
					case 5:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 4", "Metallic", 0);
						instantiatedTextureNo = "05";
						break;
					case 6:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 4", "Mint", 0);
						instantiatedTextureNo = "06";
						break;
					case 7:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 4", "Orange", 0);
						instantiatedTextureNo = "07";
						break;
					case 8:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 4", "Pink", 0);
						instantiatedTextureNo = "08";
						break;
					case 9:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 4", "Purple", 0);
						instantiatedTextureNo = "09";
						break;
					case 10:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 4", "Red", 0);
						instantiatedTextureNo = "10";
						break;
					case 11:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 4", "White", 0);
						instantiatedTextureNo = "11";
						break;
					case 12:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 4", "Yellow", 0);
						instantiatedTextureNo = "12";
						break;
					default:
						break;
				}
				break;
				case 5:
					//Car5 textures
					switch(PlayerPrefs.GetInt("Car5Texture")){
					case 0:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 5", "Black", 0);
						instantiatedTextureNo = "00";
						break;
					case 1:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 5", "Blue", 0);
						instantiatedTextureNo = "01";
						break;
					case 2:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 5", "Green", 0);
						instantiatedTextureNo = "02";
						break;
					case 3:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 5", "LightGreen", 0);
						instantiatedTextureNo = "03";
						break;
					case 4:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 5", "LightMetallic", 0);
						instantiatedTextureNo = "04";
						break;
					case 5:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 5", "Metallic", 0);
						instantiatedTextureNo = "05";
						break;
					case 6:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 5", "Mint", 0);
						instantiatedTextureNo = "06";
						break;
					case 7:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 5", "Orange", 0);
						instantiatedTextureNo = "07";
						break;
					case 8:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 5", "Pink", 0);
						instantiatedTextureNo = "08";
						break;
					case 9:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 5", "Purple", 0);
						instantiatedTextureNo = "09";
						break;
					case 10:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 5", "Red", 0);
						instantiatedTextureNo = "10";
						break;
					case 11:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 5", "White", 0);
						instantiatedTextureNo = "11";
						break;
					case 12:
						GoogleAnalytics.Client.SendEventHit ("CarInfo", "Car 5", "Yellow", 0);
						instantiatedTextureNo = "12";
						break;
					default:
						break;
				}	
				break;
			default:
				break;
		}

		// The paint slot index depends on the prefab's material layout. Types 1, 3, 7, 8, 9, 11
		// and 12 use slot 0, type 2 slot 5, type 4 slot 4 (plus tailgate slot 1), type 5 slot 3,
		// type 6 slot 1 and type 10 slot 4.
		switch (instantiatedCarType)
		{
		case 1:
			carVisual = new Renderer[2];
			carVisual[0] = car.transform.FindChild("Body").FindChild("BodyMesh").FindChild("body").GetComponent<Renderer>();
			carVisual[1] = car.transform.FindChild("Body").FindChild("BodyMesh").FindChild("tailGate").GetComponent<Renderer>();

			// Renderer.materials returns a copy of the material array. An element is replaced in
			// that copy, and the array is then assigned back so the renderer actually uses it.
			Material[] mats = carVisual[0].materials;
			mats[0] = Resources.Load<Material>("CarMaterial/"+instantiatedTextureNo);
			carVisual[0].materials = mats;

			mats = carVisual[1].materials;
			mats[0] = Resources.Load<Material>("CarMaterial/"+instantiatedTextureNo);
			carVisual[1].materials = mats;
			break;
		case 2:
			carVisual = new Renderer[1];
				carVisual[0] = car.transform.FindChild("Body").FindChild("BodyMesh").FindChild("body").GetComponent<Renderer>();

			 mats = carVisual[0].materials;
			// For type 2 only the sixth material is repainted; the other slots keep their prefab
			// materials.
			mats[5] = Resources.Load<Material>("CarMaterial/"+instantiatedTextureNo);
			carVisual[0].materials = mats;

			break;
		case 3:
			carVisual = new Renderer[1];
			carVisual[0] = car.transform.FindChild("Body").FindChild("BodyMesh").FindChild("body").GetComponent<Renderer>();
 			mats = carVisual[0].materials;
			mats[0] = Resources.Load<Material>("CarMaterial/"+instantiatedTextureNo);
			carVisual[0].materials = mats;

			break;
		case 4:
			carVisual = new Renderer[2];
			carVisual[0] = car.transform.FindChild("Body").FindChild("BodyMesh").FindChild("body").GetComponent<Renderer>();
			carVisual[1] = car.transform.FindChild("Body").FindChild("BodyMesh").FindChild("tailGate").GetComponent<Renderer>();

 			mats = carVisual[0].materials;
			// Type 4 is repainted on both renderers, but in different slots: 4 on the body and 1
			// on the tailgate.
			mats[4] = Resources.Load<Material>("CarMaterial/"+instantiatedTextureNo);
			carVisual[0].materials = mats;

			mats = carVisual[1].materials;
			mats[1] = Resources.Load<Material>("CarMaterial/"+instantiatedTextureNo);
			carVisual[1].materials = mats;
			break;
		case 5:
			carVisual = new Renderer[1];
			carVisual[0] = car.transform.FindChild("Body").FindChild("BodyMesh").FindChild("body").GetComponent<Renderer>();
 			mats = carVisual[0].materials;
			mats[3] = Resources.Load<Material>("CarMaterial/"+instantiatedTextureNo);
			carVisual[0].materials = mats;

			break;
		case 6:
			carVisual = new Renderer[1];
			carVisual[0] = car.transform.FindChild("Body").FindChild("BodyMesh").FindChild("body").GetComponent<Renderer>();
 			mats = carVisual[0].materials;
			mats[1] = Resources.Load<Material>("CarMaterial/"+instantiatedTextureNo);
			carVisual[0].materials = mats;

			break;
		case 7:
			carVisual = new Renderer[1];
			carVisual[0] = car.transform.FindChild("Body").FindChild("BodyMesh").FindChild("body").GetComponent<Renderer>();
 			mats = carVisual[0].materials;
			mats[0] = Resources.Load<Material>("CarMaterial/"+instantiatedTextureNo);
			carVisual[0].materials = mats;

			break;
		case 8:
			carVisual = new Renderer[1];
			carVisual[0] = car.transform.FindChild("Body").FindChild("BodyMesh").FindChild("body").GetComponent<Renderer>();
 			mats = carVisual[0].materials;
			mats[0] = Resources.Load<Material>("CarMaterial/"+instantiatedTextureNo);
			carVisual[0].materials = mats;

			break;
		case 9:
			carVisual = new Renderer[1];
			carVisual[0] = car.transform.FindChild("Body").FindChild("BodyMesh").FindChild("body").GetComponent<Renderer>();
 			mats = carVisual[0].materials;
			mats[0] = Resources.Load<Material>("CarMaterial/"+instantiatedTextureNo);
			carVisual[0].materials = mats;

			break;
		case 10:
			carVisual = new Renderer[1];
			carVisual[0] = car.transform.FindChild("Body").FindChild("BodyMesh").FindChild("body").GetComponent<Renderer>();
 			mats = carVisual[0].materials;
			mats[4] = Resources.Load<Material>("CarMaterial/"+instantiatedTextureNo);
			carVisual[0].materials = mats;

			break;
		case 11:
			carVisual = new Renderer[1];
			carVisual[0] = car.transform.FindChild("Body").FindChild("BodyMesh").FindChild("body").GetComponent<Renderer>();
 			mats = carVisual[0].materials;
			mats[0] = Resources.Load<Material>("CarMaterial/"+instantiatedTextureNo);
			carVisual[0].materials = mats;

			break;
		case 12:
			carVisual = new Renderer[1];
			carVisual[0] = car.transform.FindChild("Body").FindChild("BodyMesh").FindChild("body").GetComponent<Renderer>();
 			mats = carVisual[0].materials;
			mats[0] = Resources.Load<Material>("CarMaterial/"+instantiatedTextureNo);
			carVisual[0].materials = mats;

			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Applies gameState to the UI. Each branch explicitly sets the control, HUD, pause, lose and
	/// win menus, label visibility, the 2D info, the park info canvas and the banner, so the result
	/// does not depend on the previous state.
	/// </summary>
	void CheckGameState()
	{
		switch (gameState)
		{
		case GameState.playing:
			currentControl.SetActive(true);
			hudMenu.SetActive (true);
			pauseMenu.SetActive (false);
			loseMenu.SetActive(false);
			winMenu.SetActive (false);
			// Only the Text components are toggled here. Pause and resume also change the small
			// label's GameObject, so both must be on for it to show.
			levelInfo1Big.enabled = true;
			levelInfo2Small.enabled = true;
			info_2d.SetActive(true);
			// The banner is shown only while paused; every other state hides it.
			banner.Hide();
			infoCanvas.SetActive(true);
			
			break;
		case GameState.paused:
			currentControl.SetActive(false);
			hudMenu.SetActive (false);
			pauseMenu.SetActive (true);
			loseMenu.SetActive(false);
			winMenu.SetActive(false);
			levelInfo1Big.enabled = false;
			levelInfo2Small.enabled = false;
			info_2d.SetActive(false);
			banner.Show();
			infoCanvas.SetActive(false);
			break;
		case GameState.won:
			currentControl.SetActive(false);
			hudMenu.SetActive (false);
			pauseMenu.SetActive (false);
			loseMenu.SetActive(false);
			// WinPhase1 starts the ad wait and the timed reveal before the win menu itself is
			// activated. WinPhaseFirst later hides the menu's pieces before revealing them one by
			// one.
			WinPhase1();
			winMenu.SetActive (true);
			levelInfo1Big.enabled = false;
			levelInfo2Small.enabled = false;
			info_2d.SetActive(false);
			
			banner.Hide();
			infoCanvas.SetActive(false);
			break;
		case GameState.lost:
			currentControl.SetActive(false);
			hudMenu.SetActive (false);
			pauseMenu.SetActive (false);
			loseMenu.SetActive(true);
			winMenu.SetActive(false);
			levelInfo1Big.enabled = false;
			levelInfo2Small.enabled = false;
			info_2d.SetActive(false);
			banner.Hide();
			infoCanvas.SetActive(false);
			
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Unlocks the next level as soon as the win is registered, before any ad or menu, so the
	/// unlock is saved even if the player leaves during the ad. The overlay covers the screen
	/// during the wait.
	/// </summary>
	private void WinPhase1(){
		UnlockLevel();
		winScreen.SetActive(true);
		WinBool = true;
		Invoke("WinDelay",0.5f);

	}

	/// <summary>
	/// If an ad is loaded, it is shown, and OnInterstitialsClosed continues to WinPhaseFirst after
	/// it closes. Otherwise WinPhaseFirst runs 0.5 seconds later. In both cases WinBool was already
	/// set by WinPhase1.
	/// </summary>
	private void WinDelay(){
		if(InterIsReady){
			GoogleMobileAd.ShowInterstitialAd();
		}
		else if(!InterIsReady){
			Invoke("WinPhaseFirst",0.5f);
		}
	}

	/// <summary>
	/// Start of the win reveal. Everything is hidden, then each step shows one part 0.3 seconds
	/// after the previous one: success text, stars, coins, damage, oil, then the right-hand
	/// buttons, ending 1.8 seconds after this call.
	/// </summary>
	private void WinPhaseFirst(){


		winScreen.SetActive(false);
		success_w.SetActive(false);
		star_w.SetActive(false);
		coin_w.SetActive(false);
		coinText_w.SetActive(false);
		damage_w.SetActive(false);
		damageBG_w.SetActive(false);
		damageBar_w.SetActive(false);
		oil_w.SetActive(false);
		oilBG_w.SetActive(false);
		oilBar_w.SetActive(false);
		rightMenus_w.SetActive(false);
		
		// Holds the brake and releases the gas so the car stops, brake lights come on, and oil
		// stops dripping while the win menu is shown.
		BrakeDown();
		GasUp();
		
		Invoke("WinPhase2",0.3f);

	}

	private void WinPhase2(){
		
		success_w.SetActive(true);

		Invoke("WinPhase3",0.3f);

	}

	private void WinPhase3(){
		// GetStar maps hits to stars: 0 hits give 3, 1 gives 2, 2 gives 1, and 3 or more give 0.
		// The sprite path is chosen from the star count, for example 1 hit gives "Hud/2star".
		switch(GetStar()){
		case 0:
			star_w.GetComponent<Image>().sprite = Resources.Load<Sprite>("Hud/nostar");
			break;
		case 1:
			star_w.GetComponent<Image>().sprite = Resources.Load<Sprite>("Hud/1star");
			break;
		case 2:
			star_w.GetComponent<Image>().sprite = Resources.Load<Sprite>("Hud/2star");
			break;
		case 3:
			star_w.GetComponent<Image>().sprite = Resources.Load<Sprite>("Hud/3star");
			break;
		default:
			break;
		}

		// Stores this run's star count under "Star" plus the level number, for example "Star7",
		// replacing any earlier value for that level.
		PlayerPrefs.SetInt("Star" + PlayerPrefs.GetInt("LevelToOpen"),GetStar());
		star_w.SetActive(true);
		Invoke("WinPhase4",0.3f);

	}

	private void WinPhase4(){
		// The reward comes from CalculatePoint. For example, with 1 hit, 75 coins are shown and
		// added, so a balance of 250 becomes 325.
		coinText_w.GetComponent<Text>().text = CalculatePoint().ToString();
		int coins = PlayerPrefs.GetInt("Coin");
		coins = coins+ CalculatePoint();
		PlayerPrefs.SetInt("Coin",coins);
		coin_w.SetActive(true);
		coinText_w.SetActive(true);

		Invoke("WinPhase5",0.3f);

	}

	private void WinPhase5(){
		// Sizes the win-menu damage bar from the current car's duration pref before the bar
		// becomes visible.
		UpdateWinDamage();
		damageBar_w.SetActive(true);
		damageBG_w.SetActive(true);
		damage_w.SetActive(true);
		Invoke("WinPhase6",0.3f);

	}

	private void WinPhase6(){
		// Sizes the win-menu oil bar from the "Oil" pref before it becomes visible.
		UpdateWinOil();
		oilBar_w.SetActive(true);
		oilBG_w.SetActive(true);
		oil_w.SetActive(true);

		Invoke("WinPhase7",0.3f);
	}

	/// <summary>
	/// Final reveal step: the right-hand menu with the next, retry and menu buttons appears last,
	/// so no button can be pressed before the summary is complete.
	/// </summary>
	private void WinPhase7(){
		rightMenus_w.SetActive(true);
	}

	/// <summary>
	/// Scales the win-menu damage bar on x to the duration value over 100. For example, 63 gives
	/// 0.63. Values outside 0 to 100 leave the bar at its previous scale, and an unknown car slot
	/// reads as 0, giving an empty bar.
	/// </summary>
	private void UpdateWinDamage(){

		int currentHealth = 0;

		switch(chosenCar){
		case 1:
			currentHealth = PlayerPrefs.GetInt("Car1Duration");
			break;
		case 2:
			currentHealth = PlayerPrefs.GetInt("Car2Duration");
			break;
		case 3:
			currentHealth = PlayerPrefs.GetInt("Car3Duration");
			break;
		case 4:
			currentHealth = PlayerPrefs.GetInt("Car4Duration");
			break;
		case 5:
			currentHealth = PlayerPrefs.GetInt("Car5Duration");
			break;
		default:
			currentHealth = 0;
			break;
		}
		// Each case sets the x scale to currentHealth / 100. LateUpdate has already clamped
		// negatives to 0, so only values above 100 reach the default branch.
		switch (currentHealth) {
		case 100:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (1f, 1, 1);
			break;
		case 99:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.99f, 1, 1);
			break;
		case 98:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.98f, 1, 1);
			break;
		case 97:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.97f, 1, 1);
			break;
		case 96:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.96f, 1, 1);
			break;
		case 95:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.95f, 1, 1);
			break;
		case 94:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.94f, 1, 1);
			break;
		case 93:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.93f, 1, 1);
			break;
		case 92:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.92f, 1, 1);
			break;
		case 91:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.91f, 1, 1);
			break;
		case 90:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.9f, 1, 1);
			break;
		case 89:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.89f, 1, 1);
			break;
		case 88:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.88f, 1, 1);
			break;
		case 87:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.87f, 1, 1);
			break;
		case 86:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.86f, 1, 1);
			break;
		case 85:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.85f, 1, 1);
			break;
		case 84:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.84f, 1, 1);
			break;
		case 83:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.83f, 1, 1);
			break;
		case 82:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.82f, 1, 1);
			break;
		case 81:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.81f, 1, 1);
			break;
		case 80:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.8f, 1, 1);
			break;
		case 79:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.79f, 1, 1);
			break;
		case 78:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.78f, 1, 1);
			break;
		case 77:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.77f, 1, 1);
			break;
		case 76:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.76f, 1, 1);
			break;
		case 75:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.75f, 1, 1);
			break;
		case 74:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.74f, 1, 1);
			break;
		case 73:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.73f, 1, 1);
			break;
		case 72:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.72f, 1, 1);
			break;
		case 71:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.71f, 1, 1);
			break;
		case 70:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.7f, 1, 1);
			break;
		case 69:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.69f, 1, 1);
			break;
		case 68:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.68f, 1, 1);
			break;
		case 67:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.67f, 1, 1);
			break;
		case 66:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.66f, 1, 1);
			break;
		case 65:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.65f, 1, 1);
			break;
		case 64:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.64f, 1, 1);
			break;
		case 63:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.63f, 1, 1);
			break;
		case 62:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.62f, 1, 1);
			break;
		case 61:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.61f, 1, 1);
			break;
		case 60:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.6f, 1, 1);
			break;
		case 59:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.59f, 1, 1);
			break;
		case 58:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.58f, 1, 1);
			break;
		case 57:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.57f, 1, 1);
			break;
		case 56:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.56f, 1, 1);
			break;
		case 55:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.55f, 1, 1);
			break;
		case 54:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.54f, 1, 1);
			break;
		case 53:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.53f, 1, 1);
			break;
		case 52:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.52f, 1, 1);
			break;
		case 51:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.51f, 1, 1);
			break;
		case 50:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.5f, 1, 1);
			break;
		case 49:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.49f, 1, 1);
			break;
		case 48:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.48f, 1, 1);
			break;
		case 47:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.47f, 1, 1);
			break;
		case 46:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.46f, 1, 1);
			break;
		case 45:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.45f, 1, 1);
			break;
		case 44:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.44f, 1, 1);
			break;
		case 43:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.43f, 1, 1);
			break;
		case 42:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.42f, 1, 1);
			break;
		case 41:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.41f, 1, 1);
			break;
		case 40:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.4f, 1, 1);
			break;
		case 39:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.39f, 1, 1);
			break;
		case 38:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.38f, 1, 1);
			break;
		case 37:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.37f, 1, 1);
			break;
		case 36:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.36f, 1, 1);
			break;
		case 35:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.35f, 1, 1);
			break;
		case 34:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.34f, 1, 1);
			break;
		case 33:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.33f, 1, 1);
			break;
		case 32:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.32f, 1, 1);
			break;
		case 31:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.31f, 1, 1);
			break;
		case 30:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.3f, 1, 1);
			break;
		case 29:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.29f, 1, 1);
			break;
		case 28:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.28f, 1, 1);
			break;
		case 27:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.27f, 1, 1);
			break;
		case 26:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.26f, 1, 1);
			break;
		case 25:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.25f, 1, 1);
			break;
		case 24:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.24f, 1, 1);
			break;
		case 23:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.23f, 1, 1);
			break;
		case 22:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.22f, 1, 1);
			break;
		case 21:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.21f, 1, 1);
			break;
		case 20:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.2f, 1, 1);
			break;
		case 19:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.19f, 1, 1);
			break;
		case 18:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.18f, 1, 1);
			break;
		case 17:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.17f, 1, 1);
			break;
		case 16:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.16f, 1, 1);
			break;
		case 15:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.15f, 1, 1);
			break;
		case 14:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.14f, 1, 1);
			break;
		case 13:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.13f, 1, 1);
			break;
		case 12:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.12f, 1, 1);
			break;
		case 11:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.11f, 1, 1);
			break;
		case 10:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.1f, 1, 1);
			break;
		case 9:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.09f, 1, 1);
			break;
		case 8:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.08f, 1, 1);
			break;
		case 7:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.07f, 1, 1);
			break;
		case 6:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.06f, 1, 1);
			break;
		case 5:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.05f, 1, 1);
			break;
		case 4:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.04f, 1, 1);
			break;
		case 3:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.03f, 1, 1);
			break;
		case 2:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.02f, 1, 1);
			break;
		case 1:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.01f, 1, 1);
			break;
		case 0:
			damageBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (0, 1, 1);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Same mapping as UpdateWinDamage, but for the "Oil" pref. For example, 42 gives an x scale of
	/// 0.42, and values above 100 leave the scale unchanged.
	/// </summary>
	private void UpdateWinOil(){

		switch (PlayerPrefs.GetInt("Oil")) {
		case 100:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (1f, 1, 1);
			break;
		case 99:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.99f, 1, 1);
			break;
		case 98:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.98f, 1, 1);
			break;
		case 97:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.97f, 1, 1);
			break;
		case 96:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.96f, 1, 1);
			break;
		case 95:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.95f, 1, 1);
			break;
		case 94:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.94f, 1, 1);
			break;
		case 93:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.93f, 1, 1);
			break;
		case 92:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.92f, 1, 1);
			break;
		case 91:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.91f, 1, 1);
			break;
		case 90:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.9f, 1, 1);
			break;
		case 89:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.89f, 1, 1);
			break;
		case 88:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.88f, 1, 1);
			break;
		case 87:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.87f, 1, 1);
			break;
		case 86:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.86f, 1, 1);
			break;
		case 85:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.85f, 1, 1);
			break;
		case 84:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.84f, 1, 1);
			break;
		case 83:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.83f, 1, 1);
			break;
		case 82:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.82f, 1, 1);
			break;
		case 81:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.81f, 1, 1);
			break;
		case 80:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.8f, 1, 1);
			break;
		case 79:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.79f, 1, 1);
			break;
		case 78:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.78f, 1, 1);
			break;
		case 77:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.77f, 1, 1);
			break;
		case 76:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.76f, 1, 1);
			break;
		case 75:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.75f, 1, 1);
			break;
		case 74:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.74f, 1, 1);
			break;
		case 73:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.73f, 1, 1);
			break;
		case 72:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.72f, 1, 1);
			break;
		case 71:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.71f, 1, 1);
			break;
		case 70:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.7f, 1, 1);
			break;
		case 69:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.69f, 1, 1);
			break;
		case 68:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.68f, 1, 1);
			break;
		case 67:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.67f, 1, 1);
			break;
		case 66:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.66f, 1, 1);
			break;
		case 65:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.65f, 1, 1);
			break;
		case 64:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.64f, 1, 1);
			break;
		case 63:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.63f, 1, 1);
			break;
		case 62:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.62f, 1, 1);
			break;
		case 61:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.61f, 1, 1);
			break;
		case 60:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.6f, 1, 1);
			break;
		case 59:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.59f, 1, 1);
			break;
		case 58:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.58f, 1, 1);
			break;
		case 57:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.57f, 1, 1);
			break;
		case 56:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.56f, 1, 1);
			break;
		case 55:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.55f, 1, 1);
			break;
		case 54:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.54f, 1, 1);
			break;
		case 53:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.53f, 1, 1);
			break;
		case 52:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.52f, 1, 1);
			break;
		case 51:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.51f, 1, 1);
			break;
		case 50:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.5f, 1, 1);
			break;
		case 49:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.49f, 1, 1);
			break;
		case 48:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.48f, 1, 1);
			break;
		case 47:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.47f, 1, 1);
			break;
		case 46:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.46f, 1, 1);
			break;
		case 45:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.45f, 1, 1);
			break;
		case 44:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.44f, 1, 1);
			break;
		case 43:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.43f, 1, 1);
			break;
		case 42:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.42f, 1, 1);
			break;
		case 41:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.41f, 1, 1);
			break;
		case 40:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.4f, 1, 1);
			break;
		case 39:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.39f, 1, 1);
			break;
		case 38:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.38f, 1, 1);
			break;
		case 37:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.37f, 1, 1);
			break;
		case 36:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.36f, 1, 1);
			break;
		case 35:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.35f, 1, 1);
			break;
		case 34:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.34f, 1, 1);
			break;
		case 33:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.33f, 1, 1);
			break;
		case 32:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.32f, 1, 1);
			break;
		case 31:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.31f, 1, 1);
			break;
		case 30:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.3f, 1, 1);
			break;
		case 29:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.29f, 1, 1);
			break;
		case 28:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.28f, 1, 1);
			break;
		case 27:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.27f, 1, 1);
			break;
		case 26:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.26f, 1, 1);
			break;
		case 25:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.25f, 1, 1);
			break;
		case 24:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.24f, 1, 1);
			break;
		case 23:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.23f, 1, 1);
			break;
		case 22:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.22f, 1, 1);
			break;
		case 21:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.21f, 1, 1);
			break;
		case 20:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.2f, 1, 1);
			break;
		case 19:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.19f, 1, 1);
			break;
		case 18:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.18f, 1, 1);
			break;
		case 17:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.17f, 1, 1);
			break;
		case 16:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.16f, 1, 1);
			break;
		case 15:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.15f, 1, 1);
			break;
		case 14:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.14f, 1, 1);
			break;
		case 13:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.13f, 1, 1);
			break;
		case 12:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.12f, 1, 1);
			break;
		case 11:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.11f, 1, 1);
			break;
		case 10:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.1f, 1, 1);
			break;
		case 9:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.09f, 1, 1);
			break;
		case 8:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.08f, 1, 1);
			break;
		case 7:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.07f, 1, 1);
			break;
		case 6:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.06f, 1, 1);
			break;
		case 5:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.05f, 1, 1);
			break;
		case 4:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.04f, 1, 1);
			break;
		case 3:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.03f, 1, 1);
			break;
		case 2:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.02f, 1, 1);
			break;
		case 1:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (.01f, 1, 1);
			break;
		case 0:
			oilBar_w.GetComponent<Image> ().transform.localScale = new Vector3 (0, 1, 1);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Coin reward for a win: 0 hits give 100, 1 gives 75, 2 gives 50, and any other count,
	/// including negatives, gives 0.
	/// </summary>
	private int CalculatePoint(){
		switch(hitCount){
		case 0:
			return 100;
		case 1:
			return 75;
		case 2:
			return 50;
		case 3:
			return 0;
		default:
			return 0;
		}
	}

	/// <summary>
	/// Shows the hit count out of three, coloured white at 0, yellow at 1 and red at 2 or 3. Counts
	/// outside 0 to 3 display as "Hit: 0/3" in white.
	/// </summary>
	public void UpdateHitCountHud()
	{
		switch (hitCount)
		{
		case 0:
			hitCountHud.color = Color.white;
			hitCountHud.text = "Hit: 0/3";
			break;
		case 1:
			hitCountHud.color = Color.yellow;
			hitCountHud.text = "Hit: 1/3";
			break;
		case 2:
			hitCountHud.color = Color.red;
			hitCountHud.text = "Hit: 2/3";
			break;
		case 3:
			hitCountHud.color = Color.red;
			hitCountHud.text = "Hit: 3/3";
			break;
		default:
			hitCountHud.color = Color.white;
			hitCountHud.text = "Hit: 0/3";
			break;
		}
	}

	/// <summary>
	/// Applies the two light flags to every flare in the brakes and reverses arrays. Brake and
	/// reverse lights are independent, so both can be on. The arrays come from InitLights, which
	/// must run first.
	/// </summary>
	private void CheckReverseAndBrake()
	{
		if (brakeLit)
		{
			for (int i = 0; i < brakes.Length; i++)
			{
				brakes[i].enabled = true;
 			}
		}
		else if (!brakeLit)
		{
			for (int i = 0; i < brakes.Length; i++)
			{
				brakes[i].enabled = false;
			}
		}

		if (reverseLit)
		{
			for (int i = 0; i < reverses.Length; i++){
				reverses[i].enabled = true;
			}
		}
		else if (!reverseLit)
		{
			for (int i = 0; i < reverses.Length; i++)
			{
				reverses[i].enabled = false;
			}
		}
	}

	/// <summary>
	/// Runs once per frame in this order: rear camera swap, touch-wheel tracking, steering output
	/// for the active control type, oil drip, and the three-hit check.
	/// </summary>
	private void Update()
	{
		//Gear Attached Camera
		int[] currentGear = carController.data.Get(Channel.Input);

		// Index 5 of the controller's input channel is compared with -1 and 0, the same values
		// Gear() reads from CarInput.gear. Only the car-mounted cameras 2, 3 and 4 are swapped for
		// backCamera; the follow camera 1 and top camera 5 are left alone.
		if(currentGear[5] == -1){
			if(chosenCamera != 1 && chosenCamera != 5){
				switch(chosenCamera){
				case 2:
					driverCam.SetActive(false);
					backCamera.SetActive(true);
					break;
				case 3:
					hoodCam.SetActive(false);
					backCamera.SetActive(true);
					break;
				case 4:
					groundCam.SetActive(false);
					backCamera.SetActive(true);
					break;
				default:
					break;
				}
			}
		}
		else if(currentGear[5] == 0){
			if(chosenCamera != 1 && chosenCamera != 5){
				switch(chosenCamera){
				case 2:
					driverCam.SetActive(true);
					backCamera.SetActive(false);
					break;
				case 3:
					hoodCam.SetActive(true);
					backCamera.SetActive(false);
					break;
				case 4:
					groundCam.SetActive(true);
					backCamera.SetActive(false);
					break;
				default:
					break;
				}
			}
		}

		//Wheel Input
		if (isHold)
		{
			// While the wheel is held, the unsigned angle between screen up and the touch offset
			// is compared with last frame's angle. On the right of the centre an increase turns
			// the wheel right; on the left the sign flips. For example, a touch at 30 degrees
			// moving to 45 gives +15 on the right and -15 on the left.
			if (Interactable)
			{
				// Reset alpha
				canvasGroup.alpha = activeAlpha;

				// new angle
				wheelNewAngle = Vector2.Angle(Vector2.up, touchPos - wheelCenter);

				// Deadzone
				if (Vector2.Distance(touchPos, wheelCenter) > centerDeadZoneRadius)
				{
					// Vector2.Angle returns 0 to 180 and has no sign, so the side of the centre
					// decides the direction of turn.
					if (touchPos.x > wheelCenter.x)
					{
						wheelAngle += (wheelNewAngle - wheelTempAngle);
					}

					else
					{
						wheelAngle -= (wheelNewAngle - wheelTempAngle);
					}
				}

				// max/min
				if (wheelAngle > maxAngle)
				{
					// The angle is clamped to ±maxAngle, 500 by default, so the wheel can turn
					// more than one full turn each way. GetInput then ranges from -1 to 1.
					wheelAngle = maxAngle;
				}
				else if (wheelAngle < -maxAngle)
				{
					wheelAngle = -maxAngle;
				}

				// This angle is saved even when the touch is inside the dead zone. Leaving the
				// dead zone therefore starts from a fresh reference angle instead of jumping.
				wheelTempAngle = wheelNewAngle;
			}
		}

		else
		{
			// When stop touch
			canvasGroup.alpha = defaultAlpha;

			// Once released, the wheel returns toward 0 by wheelFreeSpeed degrees per frame, so
			// the return speed depends on frame rate. For example, 25 becomes 15, then 5, then
			// snaps to 0.
			if (!Mathf.Approximately(0f, wheelAngle))
			{
				float delta = wheelFreeSpeed;
				if (Mathf.Abs(delta) > Mathf.Abs(wheelAngle))
				{
					wheelAngle = 0;
					// The snap to 0 ends Update for this frame. The wheel rotation, steering
					// output, oil drip and hit check below resume on the next frame.
					return;
				}
				if (wheelAngle > 0)
				{
					wheelAngle -= delta;
				}
				else
				{
					wheelAngle += delta;
				}
			}
		}

		//Active Wheel
		wheelRect.eulerAngles = new Vector3(0, 0, -wheelAngle);

		//Wheel
		if (chosenControl == 1 || chosenControl == 2)
		{
			// The steering value is wheelAngle / maxAngle. For example, 250 / 500 gives 0.5, which
			// steers half right and turns the car's wheel mesh -135 degrees on z.
			inputScript.Steer(GetInput());
			steeringWheelGO.transform.localEulerAngles = new Vector3(0, 0, -GetInput() * 270);

		}
		//Tilt
		else if (chosenControl == 3 || chosenControl == 4)
		{
			// Tilt steering doubles the sideways acceleration and clamps it. For example, 0.3
			// gives 0.6, and -0.7 gives -1.4, clamped to -1. The same value turns the wheel mesh
			// by up to 270 degrees.
			inputScript.Steer(Mathf.Clamp(Input.acceleration.x * 2, -1, 1));
			steeringWheelGO.transform.localEulerAngles = new Vector3(0, 0, -Mathf.Clamp(Input.acceleration.x * 2, -1, 1) * 270);
		}
		//Arrow
		else if(chosenControl == 5 || chosenControl == 6){
			// When neither arrow is held, arrowSteer moves back toward 0 at 5 per second. The
			// clamp stops it at 0, so it never crosses to the other side.
			if (!LeftDown && !RightDown)
			{
				if (arrowSteer < 0)
				{
					// For example, -0.3 with a 0.02-second frame becomes -0.2. From -0.05 it would
					// reach +0.05, but the clamp to the range -1 to 0 stops it at 0.
					arrowSteer = Mathf.Clamp(arrowSteer + Time.deltaTime * 5, -1, 0);
				}
				else if (arrowSteer > 0)
				{
					arrowSteer = Mathf.Clamp(arrowSteer - Time.deltaTime * 5, 0, 1);
				}
			}
			else if(LeftDown || RightDown)
			{
				// Left is checked first, so with both arrows held the value moves left. At 5 per
				// second, going from 0 to full lock takes 0.2 seconds.
				if (LeftDown)
				{
					arrowSteer = Mathf.Clamp(arrowSteer - Time.deltaTime * 5, -1, 1);

				}
				else if (RightDown)
				{
					arrowSteer = Mathf.Clamp(arrowSteer + Time.deltaTime * 5, -1, 1);
				}
			}

			// Only z is changed. The mesh keeps its current x and y tilt while turning with the
			// arrow value.
			steeringWheelGO.transform.localEulerAngles = new Vector3(steeringWheelGO.transform.localEulerAngles.x, steeringWheelGO.transform.localEulerAngles.y, -arrowSteer * 270);

			inputScript.Steer(arrowSteer); 
		}


		//Drip oil
		if(dripOil){
			// Uses scaled time, so during pause or after a loss, when timeScale is 0.01, the drip
			// slows to 1% speed.
			dripTime += Time.deltaTime;

			if(dripTime > dripRate){
				// Takes one point of oil directly from PlayerPrefs and refreshes the HUD bar. For
				// example, Oil 80 becomes 79. If it goes below 0, LateUpdate pulls it back to 0 in
				// the same frame.
				PlayerPrefs.SetInt("Oil",PlayerPrefs.GetInt("Oil")-1);
				UpdateInGameOilBar();
				// The next drip comes after three more seconds of held gas. For example, a drip at
				// dripTime 0.02 sets the threshold to 3.02.
				dripRate = dripTime+3;
			}
		}

		//HUD
		if(hitCount >= 3 && !lostCalled){
			// LostGame sets lostCalled, so this branch and its analytics event run only once, even
			// though hitCount stays at 3 or more.
			LostGame();
			GoogleAnalytics.Client.SendEventHit ("GamePlay", "Lost", string.Empty, 0);
		}

	}

	/// <summary>
	/// Sends the win analytics event and enters the won state. CheckGameState then starts the
	/// unlock, ad wait and timed win reveal through WinPhase1.
	/// </summary>
	public void WinGame()
	{
		GoogleAnalytics.Client.SendEventHit ("GamePlay", "Win", string.Empty, 0);
		gameState = GameState.won;
		CheckGameState();
	}

	/// <summary>
	/// Mirrors WinPhase1 for a loss: shows the lose overlay, marks the lose flow as waiting on the
	/// ad, and checks for an ad after 0.5 seconds.
	/// </summary>
	public void LostGame()
	{
		lostCalled = true;
		loseScreen.SetActive(true);
        LoseBool = true;
        Invoke("LostDelay",0.5f);

	}

	
    /// <summary>
    /// If an ad is loaded it is shown, and OnInterstitialsClosed later calls LostGame2. Otherwise
    /// LostGame2 runs after 0.5 seconds.
    /// </summary>
    private void LostDelay(){
        if(InterIsReady){
			Debug.Log("Inter is Ready");
            GoogleMobileAd.ShowInterstitialAd();
        }
        else if(!InterIsReady){
			Debug.Log("Inter is not Ready");
            Invoke("LostGame2",0.5f);
        }
    }

    /// <summary>
    /// Final loss step. The overlay is replaced by the lose menu through CheckGameState, and time
    /// is slowed to 1%, so physics and scaled timers nearly stop while Update keeps running.
    /// </summary>
    public void LostGame2(){
 		loseScreen.SetActive(false);
		gameState = GameState.lost;
		CheckGameState();
		levelInfo2Small.enabled = false;

		Time.timeScale = 0.01f;
    }
	
	//Health and Oil Bar
	private void UpdateInGameOilBar()
	{

		// Scales the HUD oil bar on y to Oil / 100, so it drains vertically. For example, 79 gives
		// 0.79. Values outside 0 to 100 leave the bar at its last scale.
		switch (PlayerPrefs.GetInt("Oil"))
		{
		case 100:
			inGameOilBar.transform.localScale = new Vector3(1, 1, 1);
			break;
		case 99:
			inGameOilBar.transform.localScale = new Vector3(1, .99f, 1);
			break;
		case 98:
			inGameOilBar.transform.localScale = new Vector3(1, .98f, 1);
			break;
		case 97:
			inGameOilBar.transform.localScale = new Vector3(1, .97f, 1);
			break;
		case 96:
			inGameOilBar.transform.localScale = new Vector3(1, .96f, 1);
			break;
		case 95:
			inGameOilBar.transform.localScale = new Vector3(1, .95f, 1);
			break;
		case 94:
			inGameOilBar.transform.localScale = new Vector3(1, .94f, 1);
			break;
		case 93:
			inGameOilBar.transform.localScale = new Vector3(1, .93f, 1);
			break;
		case 92:
			inGameOilBar.transform.localScale = new Vector3(1, .92f, 1);
			break;
		case 91:
			inGameOilBar.transform.localScale = new Vector3(1, .91f, 1);
			break;
		case 90:
			inGameOilBar.transform.localScale = new Vector3(1, .9f, 1);
			break;
		case 89:
			inGameOilBar.transform.localScale = new Vector3(1, .89f, 1);
			break;
		case 88:
			inGameOilBar.transform.localScale = new Vector3(1, .88f, 1);
			break;
		case 87:
			inGameOilBar.transform.localScale = new Vector3(1, .87f, 1);
			break;
		case 86:
			inGameOilBar.transform.localScale = new Vector3(1, .86f, 1);
			break;
		case 85:
			inGameOilBar.transform.localScale = new Vector3(1, .85f, 1);
			break;
		case 84:
			inGameOilBar.transform.localScale = new Vector3(1, .84f, 1);
			break;
		case 83:
			inGameOilBar.transform.localScale = new Vector3(1, .83f, 1);
			break;
		case 82:
			inGameOilBar.transform.localScale = new Vector3(1, .82f, 1);
			break;
		case 81:
			inGameOilBar.transform.localScale = new Vector3(1, .81f, 1);
			break;
		case 80:
			inGameOilBar.transform.localScale = new Vector3(1, .8f, 1);
			break;
		case 79:
			inGameOilBar.transform.localScale = new Vector3(1, .79f, 1);
			break;
		case 78:
			inGameOilBar.transform.localScale = new Vector3(1, .78f, 1);
			break;
		case 77:
			inGameOilBar.transform.localScale = new Vector3(1, .77f, 1);
			break;
		case 76:
			inGameOilBar.transform.localScale = new Vector3(1, .76f, 1);
			break;
		case 75:
			inGameOilBar.transform.localScale = new Vector3(1, .75f, 1);
			break;
		case 74:
			inGameOilBar.transform.localScale = new Vector3(1, .74f, 1);
			break;
		case 73:
			inGameOilBar.transform.localScale = new Vector3(1, .73f, 1);
			break;
		case 72:
			inGameOilBar.transform.localScale = new Vector3(1, .72f, 1);
			break;
		case 71:
			inGameOilBar.transform.localScale = new Vector3(1, .71f, 1);
			break;
		case 70:
			inGameOilBar.transform.localScale = new Vector3(1, .7f, 1);
			break;
		case 69:
			inGameOilBar.transform.localScale = new Vector3(1, .69f, 1);
			break;
		case 68:
			inGameOilBar.transform.localScale = new Vector3(1, .68f, 1);
			break;
		case 67:
			inGameOilBar.transform.localScale = new Vector3(1, .67f, 1);
			break;
		case 66:
			inGameOilBar.transform.localScale = new Vector3(1, .66f, 1);
			break;
		case 65:
			inGameOilBar.transform.localScale = new Vector3(1, .65f, 1);
			break;
		case 64:
			inGameOilBar.transform.localScale = new Vector3(1, .64f, 1);
			break;
		case 63:
			inGameOilBar.transform.localScale = new Vector3(1, .63f, 1);
			break;
		case 62:
			inGameOilBar.transform.localScale = new Vector3(1, .62f, 1);
			break;
		case 61:
			inGameOilBar.transform.localScale = new Vector3(1, .61f, 1);
			break;
		case 60:
			inGameOilBar.transform.localScale = new Vector3(1, .6f, 1);
			break;
		case 59:
			inGameOilBar.transform.localScale = new Vector3(1, .59f, 1);
			break;
		case 58:
			inGameOilBar.transform.localScale = new Vector3(1, .58f, 1);
			break;
		case 57:
			inGameOilBar.transform.localScale = new Vector3(1, .57f, 1);
			break;
		case 56:
			inGameOilBar.transform.localScale = new Vector3(1, .56f, 1);
			break;
		case 55:
			inGameOilBar.transform.localScale = new Vector3(1, .55f, 1);
			break;
		case 54:
			inGameOilBar.transform.localScale = new Vector3(1, .54f, 1);
			break;
		case 53:
			inGameOilBar.transform.localScale = new Vector3(1, .53f, 1);
			break;
		case 52:
			inGameOilBar.transform.localScale = new Vector3(1, .52f, 1);
			break;
		case 51:
			inGameOilBar.transform.localScale = new Vector3(1, .51f, 1);
			break;
		case 50:
			inGameOilBar.transform.localScale = new Vector3(1, .5f, 1);
			break;
		case 49:
			inGameOilBar.transform.localScale = new Vector3(1, .49f, 1);
			break;
		case 48:
			inGameOilBar.transform.localScale = new Vector3(1, .48f, 1);
			break;
		case 47:
			inGameOilBar.transform.localScale = new Vector3(1, .47f, 1);
			break;
		case 46:
			inGameOilBar.transform.localScale = new Vector3(1, .46f, 1);
			break;
		case 45:
			inGameOilBar.transform.localScale = new Vector3(1, .45f, 1);
			break;
		case 44:
			inGameOilBar.transform.localScale = new Vector3(1, .44f, 1);
			break;
		case 43:
			inGameOilBar.transform.localScale = new Vector3(1, .43f, 1);
			break;
		case 42:
			inGameOilBar.transform.localScale = new Vector3(1, .42f, 1);
			break;
		case 41:
			inGameOilBar.transform.localScale = new Vector3(1, .41f, 1);
			break;
		case 40:
			inGameOilBar.transform.localScale = new Vector3(1, .4f, 1);
			break;
		case 39:
			inGameOilBar.transform.localScale = new Vector3(1, .39f, 1);
			break;
		case 38:
			inGameOilBar.transform.localScale = new Vector3(1, .38f, 1);
			break;
		case 37:
			inGameOilBar.transform.localScale = new Vector3(1, .37f, 1);
			break;
		case 36:
			inGameOilBar.transform.localScale = new Vector3(1, .36f, 1);
			break;
		case 35:
			inGameOilBar.transform.localScale = new Vector3(1, .35f, 1);
			break;
		case 34:
			inGameOilBar.transform.localScale = new Vector3(1, .34f, 1);
			break;
		case 33:
			inGameOilBar.transform.localScale = new Vector3(1, .33f, 1);
			break;
		case 32:
			inGameOilBar.transform.localScale = new Vector3(1, .32f, 1);
			break;
		case 31:
			inGameOilBar.transform.localScale = new Vector3(1, .31f, 1);
			break;
		case 30:
			inGameOilBar.transform.localScale = new Vector3(1, .3f, 1);
			break;
		case 29:
			inGameOilBar.transform.localScale = new Vector3(1, .29f, 1);
			break;
		case 28:
			inGameOilBar.transform.localScale = new Vector3(1, .28f, 1);
			break;
		case 27:
			inGameOilBar.transform.localScale = new Vector3(1, .27f, 1);
			break;
		case 26:
			inGameOilBar.transform.localScale = new Vector3(1, .26f, 1);
			break;
		case 25:
			inGameOilBar.transform.localScale = new Vector3(1, .25f, 1);
			break;
		case 24:
			inGameOilBar.transform.localScale = new Vector3(1, .24f, 1);
			break;
		case 23:
			inGameOilBar.transform.localScale = new Vector3(1, .23f, 1);
			break;
		case 22:
			inGameOilBar.transform.localScale = new Vector3(1, .22f, 1);
			break;
		case 21:
			inGameOilBar.transform.localScale = new Vector3(1, .21f, 1);
			break;
		case 20:
			inGameOilBar.transform.localScale = new Vector3(1, .2f, 1);
			break;
		case 19:
			inGameOilBar.transform.localScale = new Vector3(1, .19f, 1);
			break;
		case 18:
			inGameOilBar.transform.localScale = new Vector3(1, .18f, 1);
			break;
		case 17:
			inGameOilBar.transform.localScale = new Vector3(1, .17f, 1);
			break;
		case 16:
			inGameOilBar.transform.localScale = new Vector3(1, .16f, 1);
			break;
		case 15:
			inGameOilBar.transform.localScale = new Vector3(1, .15f, 1);
			break;
		case 14:
			inGameOilBar.transform.localScale = new Vector3(1, .14f, 1);
			break;
		case 13:
			inGameOilBar.transform.localScale = new Vector3(1, .13f, 1);
			break;
		case 12:
			inGameOilBar.transform.localScale = new Vector3(1, .12f, 1);
			break;
		case 11:
			inGameOilBar.transform.localScale = new Vector3(1, .11f, 1);
			break;
		case 10:
			inGameOilBar.transform.localScale = new Vector3(1, .1f, 1);
			break;
		case 9:
			inGameOilBar.transform.localScale = new Vector3(1, .09f, 1);
			break;
		case 8:
			inGameOilBar.transform.localScale = new Vector3(1, .08f, 1);
			break;
		case 7:
			inGameOilBar.transform.localScale = new Vector3(1, .07f, 1);
			break;
		case 6:
			inGameOilBar.transform.localScale = new Vector3(1, .06f, 1);
			break;
		case 5:
			inGameOilBar.transform.localScale = new Vector3(1, .05f, 1);
			break;
		case 4:
			inGameOilBar.transform.localScale = new Vector3(1, .04f, 1);
			break;
		case 3:
			inGameOilBar.transform.localScale = new Vector3(1, .03f, 1);
			break;
		case 2:
			inGameOilBar.transform.localScale = new Vector3(1, .02f, 1);
			break;
		case 1:
			inGameOilBar.transform.localScale = new Vector3(1, .01f, 1);
			break;
		case 0:
			inGameOilBar.transform.localScale = new Vector3(1, 0, 1);
			break;
		default:
			break;
		}
	}


	/// <summary>
	/// Sizes the HUD damage bar from the duration pref of the car slot in "ChosenCar". Only
	/// multiples of 5 from 0 to 100 are handled. For example, 85 gives 0.85 on y, while 87 leaves
	/// the bar at its previous scale.
	/// </summary>
	public void UpdateInGameDamageBar()
	{
		int currentHealth = 0;

		switch(PlayerPrefs.GetInt("ChosenCar")){
		case 1:
			currentHealth = PlayerPrefs.GetInt("Car1Duration");
			break;
		case 2:
			currentHealth = PlayerPrefs.GetInt("Car2Duration");
			break;
		case 3:
			currentHealth = PlayerPrefs.GetInt("Car3Duration");
			break;
		case 4:
			currentHealth = PlayerPrefs.GetInt("Car4Duration");
			break;
		case 5:
			currentHealth = PlayerPrefs.GetInt("Car5Duration");
			break;
		default:
			currentHealth = 0;
			break;
		}

		switch (currentHealth)
		{
		case 100:
			inGameDamageBar.transform.localScale = new Vector3(1, 1, 1);
			break;
		case 95:
			inGameDamageBar.transform.localScale = new Vector3(1, .95f, 1);
			break;
		case 90:
			inGameDamageBar.transform.localScale = new Vector3(1, .9f, 1);
			break;
		case 85:
			inGameDamageBar.transform.localScale = new Vector3(1, .85f, 1);
			break;
		case 80:
			inGameDamageBar.transform.localScale = new Vector3(1, .8f, 1);
			break;
		case 75:
			inGameDamageBar.transform.localScale = new Vector3(1, .75f, 1);
			break;
		case 70:
			inGameDamageBar.transform.localScale = new Vector3(1, .7f, 1);
			break;
		case 65:
			inGameDamageBar.transform.localScale = new Vector3(1, .65f, 1);
			break;
		case 60:
			inGameDamageBar.transform.localScale = new Vector3(1, .6f, 1);
			break;
		case 55:
			inGameDamageBar.transform.localScale = new Vector3(1, .55f, 1);
			break;
		case 50:
			inGameDamageBar.transform.localScale = new Vector3(1, .5f, 1);
			break;
		case 45:
			inGameDamageBar.transform.localScale = new Vector3(1, .45f, 1);
			break;
		case 40:
			inGameDamageBar.transform.localScale = new Vector3(1, .4f, 1);
			break;
		case 35:
			inGameDamageBar.transform.localScale = new Vector3(1, .35f, 1);
			break;
		case 30:
			inGameDamageBar.transform.localScale = new Vector3(1, .3f, 1);
			break;
		case 25:
			inGameDamageBar.transform.localScale = new Vector3(1, .25f, 1);
			break;
		case 20:
			inGameDamageBar.transform.localScale = new Vector3(1, .2f, 1);
			break;
		case 15:
			inGameDamageBar.transform.localScale = new Vector3(1, .15f, 1);
			break;
		case 10:
			inGameDamageBar.transform.localScale = new Vector3(1, .1f, 1);
			break;
		case 5:
			inGameDamageBar.transform.localScale = new Vector3(1, .05f, 1);
			break;
		case 0:
			inGameDamageBar.transform.localScale = new Vector3(1, 0, 1);
			break;
		default:
			break;
		}
	}


	/// <summary>
	/// Cycles the camera 1 → 2 → 3 → 4 → 5 → 1, saves the choice to "Camera", and applies it. An
	/// unset value of 0 matches no case, so nothing changes.
	/// </summary>
	public void CameraButton()
	{
		//VISUAL
		switch (chosenCamera)
		{
		case 1:
			chosenCamera = 2;
			PlayerPrefs.SetInt("Camera", 2);
			break;
		case 2:
			chosenCamera = 3;
			PlayerPrefs.SetInt("Camera", 3);
			break;
		case 3:
			chosenCamera = 4;
			PlayerPrefs.SetInt("Camera", 4);
			break;
		// Leaving camera 4 for 5 hides backCamera directly. The reverse check in Update skips
		// camera 5, so it would never hide backCamera itself.
		case 4:
			chosenCamera = 5;
			backCamera.SetActive(false);
			PlayerPrefs.SetInt("Camera", 5);
			break;
		// Camera 1 is also skipped by the reverse check, so the rear view is turned off here too.
		case 5:
			chosenCamera = 1;
			backCamera.SetActive(false);
			PlayerPrefs.SetInt("Camera", 1);
			break;
		default:
			break;
		}
		UpdateCurrentCam();
	}

	/// <summary>
	/// Finds the six layouts by tag while all of them are still active. FindGameObjectWithTag
	/// returns only active objects. Only layouts 1 and 2 have a "Steer" child, which becomes wheel1
	/// and wheel2.
	/// </summary>
	private void InitControls(){
		
		control1 = GameObject.FindGameObjectWithTag("Control1");
		wheel1 = control1.transform.FindChild("Steer").GetComponent<Image>();
		gearImage1 = control1.transform.FindChild("Gear").GetComponent<Image>();
		handbrakeImage1 = control1.transform.FindChild("Handbrake").GetComponent<Image>();
		gasImage1 = control1.transform.FindChild("Gas").GetComponent<Image>();
		brakeImage1 = control1.transform.FindChild("Brake").GetComponent<Image>();

		//Control2
		control2 = GameObject.FindGameObjectWithTag("Control2");
		wheel2 = control2.transform.FindChild("Steer").GetComponent<Image>();
		gearImage2 = control2.transform.FindChild("Gear").GetComponent<Image>();
		handbrakeImage2 = control2.transform.FindChild("Handbrake").GetComponent<Image>();
		gasImage2 = control2.transform.FindChild("Gas").GetComponent<Image>();
		brakeImage2 = control2.transform.FindChild("Brake").GetComponent<Image>();

		//Control3
		control3 = GameObject.FindGameObjectWithTag("Control3");
		gearImage3 = control3.transform.FindChild("Gear").GetComponent<Image>();
		handbrakeImage3 = control3.transform.FindChild("Handbrake").GetComponent<Image>();
		gasImage3 = control3.transform.FindChild("Gas").GetComponent<Image>();
		brakeImage3 = control3.transform.FindChild("Brake").GetComponent<Image>();

		//Control4
		control4 = GameObject.FindGameObjectWithTag("Control4");
		gearImage4 = control4.transform.FindChild("Gear").GetComponent<Image>();
		handbrakeImage4 = control4.transform.FindChild("Handbrake").GetComponent<Image>();
		gasImage4 = control4.transform.FindChild("Gas").GetComponent<Image>();
		brakeImage4 = control4.transform.FindChild("Brake").GetComponent<Image>();

		//Control5
		control5 = GameObject.FindGameObjectWithTag("Control5");
		gearImage5 = control5.transform.FindChild("Gear").GetComponent<Image>();
		handbrakeImage5= control5.transform.FindChild("Handbrake").GetComponent<Image>();
		gasImage5 = control5.transform.FindChild("Gas").GetComponent<Image>();
		brakeImage5 = control5.transform.FindChild("Brake").GetComponent<Image>();

		//Control6
		control6 = GameObject.FindGameObjectWithTag("Control6");
		gearImage6 = control6.transform.FindChild("Gear").GetComponent<Image>();
		handbrakeImage6 = control6.transform.FindChild("Handbrake").GetComponent<Image>();
		gasImage6 = control6.transform.FindChild("Gas").GetComponent<Image>();
		brakeImage6 = control6.transform.FindChild("Brake").GetComponent<Image>();
	}

	/// <summary>
	/// Shows only the layout saved in "Control", records it in currentControl and chosenControl,
	/// then calls CheckControl to pick the wheel image. Both wheel images are enabled first,
	/// because CheckControl only disables them for non-wheel layouts. Values outside 1 to 6 leave
	/// every layout as it was.
	/// </summary>
	private void UpdateControl()
	{
		wheel1.enabled = true;
		wheel2.enabled = true;

		switch (PlayerPrefs.GetInt("Control"))
		{
		case 1:
			control1.SetActive(true);
			control2.SetActive(false);
			control3.SetActive(false);
			control4.SetActive(false);
			control5.SetActive(false);
			control6.SetActive(false);

			currentControl = control1;
			chosenControl = 1;
			CheckControl();
			break;
		case 2:
			control1.SetActive(false);
			control2.SetActive(true);
			control3.SetActive(false);
			control4.SetActive(false);
			control5.SetActive(false);
			control6.SetActive(false);

			currentControl = control2;
			chosenControl = 2;
			CheckControl();
			break;
		case 3:
			control1.SetActive(false);
			control2.SetActive(false);
			control3.SetActive(true);
			control4.SetActive(false);
			control5.SetActive(false);
			control6.SetActive(false);

			currentControl = control3;
			chosenControl = 3;
			CheckControl();
			break;
		case 4:
			control1.SetActive(false);
			control2.SetActive(false);
			control3.SetActive(false);
			control4.SetActive(true);
			control5.SetActive(false);
			control6.SetActive(false);

			currentControl = control4;
			chosenControl = 4;
			CheckControl();
			break;
		case 5:
			control1.SetActive(false);
			control2.SetActive(false);
			control3.SetActive(false);
			control4.SetActive(false);
			control5.SetActive(true);
			control6.SetActive(false);

			currentControl = control5;
			chosenControl = 5;
			CheckControl();
			break;
		case 6:
			control1.SetActive(false);
			control2.SetActive(false);
			control3.SetActive(false);
			control4.SetActive(false);
			control5.SetActive(false);
			control6.SetActive(true);

			currentControl = control6;
			chosenControl = 6;
			CheckControl();
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// The main camera is found by tag while still active. UpdateCurrentCam may deactivate it
	/// later, but the reference stays valid. The other cameras are fixed children of the spawned
	/// car.
	/// </summary>
	private void InitCamerasGO()
	{
		cameraMain = GameObject.FindGameObjectWithTag("MainCamera");

		driverCam = car.transform.FindChild("DriverCam").gameObject;
		hoodCam = car.transform.FindChild("HoodCam").gameObject;
		topCam = car.transform.FindChild("TopCam").gameObject;
		groundCam = car.transform.FindChild("GroundCam").gameObject;
	}

	/// <summary>
	/// Points both follow scripts at the spawned car. This must happen after InstantiateCar,
	/// because each new scene spawns a new car.
	/// </summary>
	private void InitCameraTargets(){
		cameraMain.GetComponent<CamSmoothFollowJS>().target = car.transform;
		topCam.transform.GetComponentInChildren<Camera3>().target = car.transform;
	}

	
	/// <summary>
	/// Activates exactly one of the five cameras for the mode. backCamera is not handled here; the
	/// reverse logic in Update and Gear, plus CameraButton, switch it.
	/// </summary>
	private void UpdateCurrentCam()
	{
		switch (chosenCamera)
		{
		case 1:
			cameraMain.SetActive(true);
			driverCam.SetActive(false);
			hoodCam.SetActive(false);
			groundCam.SetActive(false);
			topCam.SetActive(false);

			break;
		case 2:
			cameraMain.SetActive(false);
			driverCam.SetActive(true);
			hoodCam.SetActive(false);
			groundCam.SetActive(false);
			topCam.SetActive(false);

			break;
		case 3:
			cameraMain.SetActive(false);
			driverCam.SetActive(false);
			hoodCam.SetActive(true);
			groundCam.SetActive(false);
			topCam.SetActive(false);

			break;
		case 4:
			cameraMain.SetActive(false);
			driverCam.SetActive(false);
			hoodCam.SetActive(false);
			groundCam.SetActive(true);
			topCam.SetActive(false);

			break;
			case 5:
			cameraMain.SetActive(false);
			driverCam.SetActive(false);
			hoodCam.SetActive(false);
			groundCam.SetActive(false);
			topCam.SetActive(true);

			break;
		default:
			cameraMain.SetActive(true);
			driverCam.SetActive(false);
			hoodCam.SetActive(false);
			groundCam.SetActive(false);
			topCam.SetActive(false);

			break;
		}
	}

	/// <summary>
	/// Spawns the "VPGravity" prefab at the origin, then the car. The car slot 1 to 5 from
	/// "ChosenCar" selects MenuManager.GetCar1 to GetCar5, which gives the prefab number. For
	/// example, slot 3 with GetCar3 = 9 spawns "Cars/Car9" at StartPosition, with
	/// instantiatedCarType 9 and chosenCar 3.
	/// </summary>
	private void InstantiateCar(){
		
		// Instantiate Camera Rig
		Instantiate(Resources.Load<GameObject>("VPGravity"),  Vector3.zero, Quaternion.identity);
		switch(PlayerPrefs.GetInt("ChosenCar")){
		case 1:
			// Every slot uses the same prefab list; only the MenuManager getter differs. Numbers
			// outside 1 to 12 spawn nothing and leave car unassigned.
			switch(MenuManager.GetCar1){
				case 1:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car1"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType =1;
					break;
				case 2:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car2"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 2;
					break;
				case 3:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car3"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 3;
					break;
				case 4:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car4"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 4;
					break;
				case 5:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car5"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 5;
					break;
				case 6:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car6"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 6;
					break;
				case 7:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car7"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 7;
					break;
				case 8:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car8"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 8;
					break;
				case 9:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car9"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 9;
					break;
				case 10:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car10"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 10;
					break;
				case 11:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car11"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 11;
					break;
				case 12:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car12"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 12;
					break;
				default:
					break;
			}
			chosenCar = 1;
			break;
		case 2:
			switch(MenuManager.GetCar2){
				case 1:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car1"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 1;
					break;
				case 2:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car2"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 2;
					break;
				case 3:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car3"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 3;
					break;
				case 4:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car4"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 4;
					break;
				case 5:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car5"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 5;
					break;
				case 6:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car6"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 6;
					break;
				case 7:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car7"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 7;
					break;
				case 8:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car8"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 8;
					break;
				case 9:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car9"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 9;
					break;
				case 10:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car10"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 10;
					break;
				case 11:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car11"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 11;
					break;
				case 12:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car12"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 12;
					break;
				default:
					break;
			}
			chosenCar = 2;
			break;
		case 3:
			switch(MenuManager.GetCar3){
				case 1:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car1"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 1;
					break;
				case 2:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car2"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 2;
					break;
				case 3:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car3"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 3;
					break;
				case 4:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car4"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 4;
					break;
				case 5:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car5"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 5;
					break;
				case 6:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car6"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 6;
					break;
				case 7:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car7"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 7;
					break;
				case 8:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car8"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 8;
					break;
				case 9:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car9"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 9;
					break;
				case 10:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car10"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 10;
					break;
				case 11:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car11"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 11;
					break;
				case 12:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car12"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 12;
					break;
				default:
					break;
			}
			chosenCar = 3;
			break;
		case 4:
			switch(MenuManager.GetCar4){
				case 1:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car1"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 1;
					break;
				case 2:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car2"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 2;
					break;
				case 3:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car3"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 3;
					break;
				case 4:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car4"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 4;
					break;
				case 5:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car5"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 5;
					break;
				case 6:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car6"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 6;
					break;
				case 7:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car7"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 7;
					break;
				case 8:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car8"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 8;
					break;
				case 9:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car9"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 9;
					break;
				case 10:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car10"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 10;
					break;
				case 11:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car11"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 11;
					break;
				case 12:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car12"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 12;
					break;
				default:
					break;
			}
			chosenCar = 4;
			break;
		case 5:
			switch(MenuManager.GetCar5){
				case 1:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car1"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 1;
					break;
				case 2:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car2"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 2;
					break;
				case 3:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car3"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 3;
					break;
				case 4:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car4"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 4;
					break;
				case 5:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car5"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 5;
					break;
				case 6:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car6"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 6;
					break;
				case 7:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car7"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 7;
					break;
				case 8:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car8"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 8;
					break;
				case 9:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car9"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 9;
					break;
				case 10:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car10"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 10;
					break;
				case 11:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car11"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 11;
					break;
				case 12:
					car = Instantiate(Resources.Load<GameObject>("Cars/Car12"),carPos.position,carPos.rotation) as GameObject;
					instantiatedCarType = 12;
					break;
				default:
					break;
			}
			chosenCar = 5;
			break;
		default:
			break;
		}

		// Everything after the switch assumes a car was spawned: its steering wheel mesh and
		// vehicle controller are read from it, and then VPGravity.ConfigureRigidbodies is called.
		steeringWheelGO = car.transform.FindChild("Body").FindChild("BodyMesh").FindChild("steeringWheel").gameObject;

		carController = car.GetComponent<VPVehicleController>();
		VPGravity.ConfigureRigidbodies();

	}


	/// <summary>
	/// Star rating for a win: 0 hits give 3, 1 gives 2, 2 gives 1, and 3 or more, or any other
	/// value, give 0. WinPhase3 uses it for both the sprite and the saved "Star" pref.
	/// </summary>
	private int GetStar(){
		switch(hitCount){
		case 0:
			return 3;
		case 1:
			return 2;
		case 2:
			return 1;
		case 3:
			return 0;
		default:
			return 0;
		}
	}

	
	/// <summary>
	/// Restores play after pause: shows the small label, re-applies the playing state and the saved
	/// control layout, and picks the wheel image again. ChangeWheel then rebinds the wheel
	/// transform, canvas group and touch listeners to that image before normal time resumes.
	/// </summary>
	public void ResumeButton()
	{
		levelInfo2Small.gameObject.SetActive(true);
		gameState = GameState.playing;
		CheckGameState();
		UpdateControl();
			CheckControl();
				ChangeWheel();

		Time.timeScale = 1f;
	}

	/// <summary>
	/// Slows time to 1% instead of stopping it, so Update keeps running while the pause menu is up.
	/// </summary>
	public void PauseButton()
	{
		levelInfo2Small.gameObject.SetActive(false);
		gameState = GameState.paused;
		CheckGameState();
		Time.timeScale = 0.01f;
	}

	/// <summary>
	/// After level 25, returns to the main menu. Otherwise it mutes audio, increments "LevelToOpen"
	/// so InitLevel loads the next prefab, shows the loading screen and reloads the "Game" scene
	/// one second later.
	/// </summary>
	public void NextLevelButton()
	{
		AudioListener.volume = 0; 
		if(PlayerPrefs.GetInt("LevelToOpen") == 25){
			this.MainMenuButton();
		}
		else{
			PlayerPrefs.SetInt("LevelToOpen", PlayerPrefs.GetInt("LevelToOpen") + 1);
			loadingScreen.SetActive(true);
		// Invoke runs on scaled time. This button is used after a win, when timeScale is still 1,
		// so the delay is one real second.
		Invoke("NextLevel2",1f);


		}
		
	}

	private void NextLevel2(){
		Application.LoadLevel("Game");
	}

	/// <summary>
	/// Unlocks the level after the current one by setting "Level" plus the next number to 1. For
	/// example, winning level 7 sets "Level8". Level 25, and any number outside 1 to 24, unlocks
	/// nothing.
	/// </summary>
	private void UnlockLevel(){

		switch(PlayerPrefs.GetInt("LevelToOpen")){
			case 1:
				PlayerPrefs.SetInt("Level2",1);
				break;
			case 2:
				PlayerPrefs.SetInt("Level3",1);
				break;
			case 3:
				PlayerPrefs.SetInt("Level4",1);
				break;
			case 4:
				PlayerPrefs.SetInt("Level5",1);
				break;
			case 5:
				PlayerPrefs.SetInt("Level6",1);
				break;
			case 6:
				PlayerPrefs.SetInt("Level7",1);
				break;
			case 7:
				PlayerPrefs.SetInt("Level8",1);
				break;
			case 8:
				PlayerPrefs.SetInt("Level9",1);
				break;
			case 9:
				PlayerPrefs.SetInt("Level10",1);
				break;
			case 10:
				PlayerPrefs.SetInt("Level11",1);
				break;
			case 11:
				PlayerPrefs.SetInt("Level12",1);
				break;
			case 12:
				PlayerPrefs.SetInt("Level13",1);
				break;
			case 13:
				PlayerPrefs.SetInt("Level14",1);
				break;
			case 14:
				PlayerPrefs.SetInt("Level15",1);
				break;
			case 15:
				PlayerPrefs.SetInt("Level16",1);
				break;
			case 16:
				PlayerPrefs.SetInt("Level17",1);
				break;
			case 17:
				PlayerPrefs.SetInt("Level18",1);
				break;
			case 18:
				PlayerPrefs.SetInt("Level19",1);
				break;
			case 19:
				PlayerPrefs.SetInt("Level20",1);
				break;
			case 20:
				PlayerPrefs.SetInt("Level21",1);
				break;
			case 21:
				PlayerPrefs.SetInt("Level22",1);
				break;
			case 22:
				PlayerPrefs.SetInt("Level23",1);
				break;
			case 23:
				PlayerPrefs.SetInt("Level24",1);
				break;
			case 24:
				PlayerPrefs.SetInt("Level25",1);
				break;
			default:
			break;
		}

		
	}

	/// <summary>
	/// Time is reset to normal before the one-second Invoke. At a timeScale of 0.01 after a loss or
	/// pause, the delay would otherwise stretch to 100 seconds.
	/// </summary>
	public void RetryButton()
	{
		AudioListener.volume = 0; 
		loadingScreen.SetActive(true);
		Time.timeScale = 1f;
		Invoke("RetryButton2",1f);
	}

	/// <summary>
	/// Reloading "Game" runs Awake again, which reads the same "LevelToOpen" and so restarts the
	/// same level.
	/// </summary>
	private void RetryButton2(){
		Application.LoadLevel("Game");
	}

	/// <summary>
	/// Restores normal time before the one-second delayed load, for the same reason as RetryButton.
	/// </summary>
	public void MainMenuButton()
	{
		AudioListener.volume = 0; 
		loadingScreen.SetActive(true);
		Time.timeScale = 1f;
		Invoke("MainMenuButton2",1f);
	}

	private void MainMenuButton2(){
		Application.LoadLevel("Menu");
	}

	/// <summary>
	/// Starts oil drip and shows the pressed gas sprite on all six layouts, so the active one is
	/// always in sync. Then it forwards the press to CarInput.
	/// </summary>
	public void GasDown()
	{
		dripOil = true;
		gasPressed = true;
		gasImage1.sprite = gasDown;
		gasImage2.sprite = gasDown;
		gasImage3.sprite = gasDown;
		gasImage4.sprite = gasDown;
		gasImage5.sprite = gasDown;
		gasImage6.sprite = gasDown;

		inputScript.GasDown();
	}

	/// <summary>
	/// Stops oil drip but keeps dripTime and dripRate, so the next press continues the same drip
	/// cycle.
	/// </summary>
	public void GasUp()
	{
		dripOil = false;
		gasPressed = false;
		gasImage1.sprite = gas;
		gasImage2.sprite = gas;
		gasImage3.sprite = gas;
		gasImage4.sprite = gas;
		gasImage5.sprite = gas;
		gasImage6.sprite = gas;
		inputScript.GasUp();
	}

	/// <summary>
	/// Lights the brake flares and shows the pressed brake sprite on every layout, then forwards
	/// the press to CarInput.
	/// </summary>
	public void BrakeDown()
	{
		brakeImage1.sprite = brakeDown;
		brakeImage2.sprite = brakeDown;
		brakeImage3.sprite = brakeDown;
		brakeImage4.sprite = brakeDown;
		brakeImage5.sprite = brakeDown;
		brakeImage6.sprite = brakeDown;
		brakeLit = true;
		
		inputScript.BrakeDown();
		CheckReverseAndBrake();
	}

	/// <summary>
	/// Brake lights go out only when the brake is released. Reverse lights are unaffected.
	/// </summary>
	public void BrakeUp()
	{
		brakeImage1.sprite = brake;
		brakeImage2.sprite = brake;
		brakeImage3.sprite = brake;
		brakeImage4.sprite = brake;
		brakeImage5.sprite = brake;
		brakeImage6.sprite = brake;
		brakeLit = false;

		inputScript.BrakeUp();
		CheckReverseAndBrake();
	}

	/// <summary>
	/// Applies the brake and lights the brake flares without changing any control sprite.
	/// </summary>
	public void LogicBrakeDown()
	{
		
		brakeLit = true;
		inputScript.BrakeDown();
		CheckReverseAndBrake();
	}

	/// <summary>
	/// Lets CarInput change gear first, then reads its new gear: 0 shows D and turns reverse lights
	/// off, and -1 shows R and turns them on. Any other value shows D but leaves the reverse lights
	/// as they were.
	/// </summary>
	public void Gear()
	{
		inputScript.Gear();

		switch (inputScript.gear)
		{
		case 0:
			gearImage1.sprite = gearD;
			gearImage2.sprite = gearD;
			gearImage3.sprite = gearD;
			gearImage4.sprite = gearD;
			gearImage5.sprite = gearD;
			gearImage6.sprite = gearD;
			reverseLit = false;
			break;
		case -1:
			gearImage1.sprite = gearR;
			gearImage2.sprite = gearR;
			gearImage3.sprite = gearR;
			gearImage4.sprite = gearR;
			gearImage5.sprite = gearR;
			gearImage6.sprite = gearR;
			reverseLit = true;
			break;
		default:
			gearImage1.sprite = gearD;
			gearImage2.sprite = gearD;
			gearImage3.sprite = gearD;
			gearImage4.sprite = gearD;
			gearImage5.sprite = gearD;
			gearImage6.sprite = gearD;
			break;
		}

		//Gear Attached Camera
		int[] currentGear = carController.data.Get(Channel.Input);

		// Same rear camera swap as in Update, applied at once so the view changes in the same
		// frame as the gear press.
		if(currentGear[5] == -1){
			if(chosenCamera != 1 && chosenCamera != 5){
				switch(chosenCamera){
				case 2:
					driverCam.SetActive(false);
					backCamera.SetActive(true);
					break;
				case 3:
					hoodCam.SetActive(false);
					backCamera.SetActive(true);
					break;
				case 4:
					groundCam.SetActive(false);
					backCamera.SetActive(true);
					break;
				default:
					break;
				}
			}
		}
		else if(currentGear[5] == 0){
			if(chosenCamera != 1 && chosenCamera != 5){
				switch(chosenCamera){
				case 2:
					driverCam.SetActive(true);
					backCamera.SetActive(false);
					break;
				case 3:
					hoodCam.SetActive(true);
					backCamera.SetActive(false);
					break;
				case 4:
					groundCam.SetActive(true);
					backCamera.SetActive(false);
					break;
				default:
					break;
				}
			}
		}
	
		CheckReverseAndBrake();
	}

	/// <summary>
	/// The sprite comes from CarInput.handBrake read before inputScript.Handbrake() is called: 0
	/// shows handbrakeOn, and 1 or any other value shows handbrakeOff or handbrakeOn as listed.
	/// </summary>
	public void Handbrake()
	{
		switch (inputScript.handBrake)
		{
		case 0:
			handbrakeImage1.sprite = handbrakeOn;
			handbrakeImage2.sprite = handbrakeOn;
			handbrakeImage3.sprite = handbrakeOn;
			handbrakeImage4.sprite = handbrakeOn;
			handbrakeImage5.sprite = handbrakeOn;
			handbrakeImage6.sprite = handbrakeOn;
			break;
		case 1:
			handbrakeImage1.sprite = handbrakeOff;
			handbrakeImage2.sprite = handbrakeOff;
			handbrakeImage3.sprite = handbrakeOff;
			handbrakeImage4.sprite = handbrakeOff;
			handbrakeImage5.sprite = handbrakeOff;
			handbrakeImage6.sprite = handbrakeOff;
			break;
		default:
			handbrakeImage1.sprite = handbrakeOn;
			handbrakeImage2.sprite = handbrakeOn;
			handbrakeImage3.sprite = handbrakeOn;
			handbrakeImage4.sprite = handbrakeOn;
			handbrakeImage5.sprite = handbrakeOn;
			handbrakeImage6.sprite = handbrakeOn;
			break;
		}

		inputScript.Handbrake();
	}

	/// <summary>
	/// The four arrow handlers only set the hold flags. Update turns them into arrowSteer each
	/// frame.
	/// </summary>
	public void LeftArrowDown()
	{
		LeftDown = true;
	}

	public void LeftArrowUp()
	{
		LeftDown = false;
	}

	public void RightArrowDown()
	{
		RightDown = true;
	}

	public void RightArrowUp()
	{
		RightDown = false;
	}

	/// <summary>
	/// Points steeringWheel at the touch-wheel image of the saved layout: wheel1 for 1 and wheel2
	/// for 2. For layouts 3 to 6 both wheel images are hidden and steeringWheel is set to wheel1,
	/// so the wheel code still has a target.
	/// </summary>
	public void CheckControl()
	{
		
		switch (PlayerPrefs.GetInt("Control"))
		{
		case 1:
			steeringWheel = wheel1;
			break;
		case 2:
			steeringWheel = wheel2;
			break;
		case 3:
			wheel1.enabled = false;
			wheel2.enabled = false;
			steeringWheel = wheel1;
			break;
		case 4:
			wheel1.enabled = false;
			wheel2.enabled = false;
			steeringWheel = wheel1;
			break;
		case 5:
			wheel1.enabled = false;
			wheel2.enabled = false;
			steeringWheel = wheel1;
			break;
		case 6:
			wheel1.enabled = false;
			wheel2.enabled = false;
			steeringWheel = wheel1;
			break;
		default:
			break;
		}
		
	}

	// Wheel scripts
	public Image steeringWheel;

	/// <summary>
	/// The "Steer" images of layouts 1 and 2, assigned in InitControls. They are public, so the
	/// Inspector can also set them.
	/// </summary>
	public Image wheel1;
	public Image wheel2;

	/// <summary>
	/// Public fields are serialized, so values set on the scene object replace these initializers.
	/// maxAngle is both the wheel's angle limit in degrees and the divisor in GetInput.
	/// </summary>
	public float maxAngle = 500;
	/// <summary>
	/// Degrees per frame the released wheel turns back toward centre.
	/// </summary>
	public float wheelFreeSpeed = 10;
	/// <summary>
	/// Radius around wheelCenter, compared with touch positions from PointerEventData, inside which
	/// angle changes are ignored. Very close to the centre, small finger moves would swing the
	/// angle sharply.
	/// </summary>
	public float centerDeadZoneRadius = 5;
	/// <summary>
	/// The wheel's CanvasGroup alpha is defaultAlpha when idle and activeAlpha while held.
	/// </summary>
	public float defaultAlpha = 0.5f;
	public float activeAlpha = 1f;
	/// <summary>
	/// When false, a held wheel does not turn, but the release return to centre still runs.
	/// </summary>
	public bool Interactable = true;

	/// <summary>
	/// Transform and CanvasGroup of the current steeringWheel image, set in Start and again in
	/// ChangeWheel.
	/// </summary>
	RectTransform wheelRect;
	CanvasGroup canvasGroup;

	[HideInInspector]
	public float wheelAngle;         // Wheel's angle
	/// <summary>
	/// Last frame's touch angle. Update subtracts it from wheelNewAngle to get the turn since that
	/// frame.
	/// </summary>
	float wheelTempAngle;     // Temporary value for calculation
	float wheelNewAngle;      // New angle
	/// <summary>
	/// Set by the PointerDown listener and cleared by the EndDrag listener from SetupListeners.
	/// </summary>
	bool isHold;              // Is player's finger touch wheel
	/// <summary>
	/// Screen position of the wheel, taken once when the wheel is bound. Both angles and the dead
	/// zone are measured from it.
	/// </summary>
	Vector2 wheelCenter;      // Wheel's center position
	Vector2 touchPos;         // New finger position
	EventTrigger eventTrigger;

	/// <summary>
	/// Get input result (clamped between -1 and 1)
	/// <para>-1 means 100% left</para>
	/// <para> 1 means 100% right</para>
	/// </summary>
	/// <returns></returns>
	public float GetInput()
	{
		// Update keeps wheelAngle within ±maxAngle, so the result stays in range. For example,
		// -250 / 500 gives -0.5, half left.
		return wheelAngle / maxAngle;
	}

	// Use this for initialization
	void Start()
	{
		// Start runs after Awake, so CheckControl has already chosen steeringWheel. The image must
		// carry a CanvasGroup and an EventTrigger.
		wheelRect = steeringWheel.rectTransform;
		canvasGroup = steeringWheel.GetComponent<CanvasGroup>();
		wheelCenter = wheelRect.position;
		canvasGroup.alpha = defaultAlpha;

		SetupListeners();

		// The rear camera belongs to the "DangerCheck" tagged object, not the car. It starts
		// hidden until reverse gear is selected.
		backCamera = GameObject.FindGameObjectWithTag("DangerCheck").transform.FindChild("BackCamera").gameObject;
		backCamera.SetActive(false);


		// Ignition plays once and the city loop starts, both created in Awake.
		selfAudioSource.Play();
		cityAmbiance.Play();

		
	}

	/// <summary>
	/// Repeats the wheel binding from Start for the current steeringWheel. ResumeButton calls it
	/// after the layout may have changed.
	/// </summary>
	private void ChangeWheel()
	{
		wheelRect = steeringWheel.rectTransform;
		canvasGroup = steeringWheel.GetComponent<CanvasGroup>();
		wheelCenter = wheelRect.position;
		canvasGroup.alpha = defaultAlpha;

		SetupListeners();
	}

	/// <summary>
	/// Replaces every entry on the wheel's EventTrigger with three listeners. PointerDown starts
	/// holding and records the starting angle, so the first held frame turns nothing. Drag updates
	/// the touch position. EndDrag ends holding.
	/// </summary>
	private void SetupListeners()
	{
		eventTrigger = steeringWheel.gameObject.GetComponent<EventTrigger>();
		// Clearing first means repeated calls from ChangeWheel do not stack duplicate listeners on
		// the same image.
		eventTrigger.delegates.Clear();
		//PointDown
		EventTrigger.TriggerEvent triggerPointerDown = new EventTrigger.TriggerEvent();
		triggerPointerDown.AddListener((data) =>
			{
				var pointerData = (PointerEventData)data;
				data.Use();
				isHold = true;
				touchPos = pointerData.position;
				// The angle is taken relative to the stored wheelCenter. Update uses the same
				// reference, so the first held frame sees zero change.
				wheelTempAngle = Vector2.Angle(Vector2.up, pointerData.position - wheelCenter);
			});
		eventTrigger.delegates.Add(new EventTrigger.Entry() { callback = triggerPointerDown, eventID = EventTriggerType.PointerDown });

		//Drag
		EventTrigger.TriggerEvent triggerDrag = new EventTrigger.TriggerEvent();
		triggerDrag.AddListener((data) =>
			{
				var pointerData = (PointerEventData)data;
				data.Use();
				touchPos = pointerData.position;
			});
		eventTrigger.delegates.Add(new EventTrigger.Entry() { callback = triggerDrag, eventID = EventTriggerType.Drag });

		//EndDrag
		EventTrigger.TriggerEvent triggerEndDrag = new EventTrigger.TriggerEvent();
		triggerEndDrag.AddListener((data) =>
			{
				isHold = false;
			});
		eventTrigger.delegates.Add(new EventTrigger.Entry() { callback = triggerEndDrag, eventID = EventTriggerType.EndDrag });
	}

	/// <summary>
	/// Hides the ad banner and drops the reference when the manager is disabled, including when the
	/// scene is unloaded.
	/// </summary>
	private void OnDisable()
	{
		banner.Hide();
		banner = null;
		
	}

	/// <summary>
	/// Removes the four static ad handlers added in Awake, so they are not called after this object
	/// is destroyed.
	/// </summary>
	private void OnDestroy()
	{
		GoogleMobileAd.OnInterstitialLoaded -= OnInterstitialsLoaded;
		GoogleMobileAd.OnInterstitialClosed -= OnInterstitialsClosed;
		GoogleMobileAd.OnInterstitialOpened -= OnInterstitialsOpened;
		GoogleMobileAd.OnInterstitialFailedLoading -= InterFailed;
	}


	/// <summary>
	/// The four states CheckGameState can apply. playing is set in Awake and by ResumeButton,
	/// paused by PauseButton, won by WinGame and lost by LostGame2.
	/// </summary>
	private enum GameState
	{
		playing,
		paused,
		won,
		lost
	}

}
