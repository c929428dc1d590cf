/*
 * Runs the menu scene through Unity's lifecycle callbacks. In Awake it subscribes to
 * GoogleMobileAd's interstitial-loaded event and calls InitInformation only on the first launch,
 * when the "Inited" pref is absent. It also copies the inspector car types into static fields and
 * caches every canvas, image, label, audio clip and scene object it drives in private fields. Only
 * after every lookup does Awake call InitAllCars and the other refresh methods, and Start then
 * sets the menu state and runs a second set of refreshes. Each frame Update toggles the
 * V4VC-tagged button from UnityAdsOnLoad.ready, refreshes the coin label and spins the car mount,
 * while global audio volume is 1 when enabled and 0 when disabled.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public partial class MenuManager : MonoBehaviour
{

    /// <summary>
    /// Static copies of Car1Type through Car5Type, set in Awake so that other scripts can read them
    /// without a reference to this instance; until this Awake runs they hold 0 or whatever an
    /// earlier scene load left, since statics outlive scene loads.
    /// </summary>
    public static int GetCar1;
    public static int GetCar2;
    public static int GetCar3;
    public static int GetCar4;
    public static int GetCar5;

    /// <summary>
    /// Set to MenuStates.MainMenu in Start right before CheckMenuState, so the first check always
    /// sees the main menu state.
    /// </summary>
    private MenuStates menuState;

    [HideInInspector] public GameObject mainMenuCanvas;
    [HideInInspector] public GameObject settingsCanvas;
    [HideInInspector] public GameObject level_1_10_Canvas;
    [HideInInspector] public GameObject level_11_20_Canvas;
    [HideInInspector] public GameObject level_21_25_Canvas;

    /// <summary>
    /// Level images are found by name under each level canvas's "Panel" child in Awake, and each
    /// image's "Text" child supplies the matching Text field below.
    /// </summary>
    private Image level1;
    private Image level2;
    private Image level3;
    private Image level4;
    private Image level5;
    private Image level6;
    private Image level7;
    private Image level8;
    private Image level9;
    private Image level10;

    private Image level11;
    private Image level12;
    private Image level13;
    private Image level14;
    private Image level15;
    private Image level16;
    private Image level17;
    private Image level18;
    private Image level19;
    private Image level20;

    private Image level21;
    private Image level22;
    private Image level23;
    private Image level24;
    private Image level25;

    /// <summary>
    /// Star images sit beside the level images under the same "Panel" object, named "Star1" through
    /// "Star25", and are looked up in Awake.
    /// </summary>
    private Image level1star;
    private Image level2star;
    private Image level3star;
    private Image level4star;
    private Image level5star;
    private Image level6star;
    private Image level7star;
    private Image level8star;
    private Image level9star;
    private Image level10star;

    private Image level11star;
    private Image level12star;
    private Image level13star;
    private Image level14star;
    private Image level15star;
    private Image level16star;
    private Image level17star;
    private Image level18star;
    private Image level19star;
    private Image level20star;

    private Image level21star;
    private Image level22star;
    private Image level23star;
    private Image level24star;
    private Image level25star;

    private Text level1text;
    private Text level2text;
    private Text level3text;
    private Text level4text;
    private Text level5text;
    private Text level6text;
    private Text level7text;
    private Text level8text;
    private Text level9text;
    private Text level10text;
    private Text level11text;
    private Text level12text;
    private Text level13text;
    private Text level14text;
    private Text level15text;
    private Text level16text;
    private Text level17text;
    private Text level18text;
    private Text level19text;
    private Text level20text;
    private Text level21text;
    private Text level22text;
    private Text level23text;
    private Text level24text;
    private Text level25text;

    [HideInInspector] public GameObject carLockSign;
    private GameObject lockImage;

    /// <summary>
    /// Set from the scene object named "CarPos" in Awake; Update changes only its y rotation, every
    /// frame.
    /// </summary>
    [HideInInspector] public Transform carPosTransform;
    [HideInInspector] public Transform sceneTransform;

    private GameObject visual1;
    private GameObject visual2;
    private GameObject visual3;
    private GameObject visual4;
    private GameObject visual5;

    private Text fuelText;
    private Text oilStatus;
    private Text coinText;
    private Text serviceText;
    private Text damageStatus;

    private Image oilStatusImage;
    private Image damageStatusImage;

    [HideInInspector] public GameObject negativeInfo;

    private GameObject loadingScreen;

    private AudioClip click;
    private AudioClip negative;
    private AudioClip positive;

    private Image carColorImage;
    private GameObject bought;
    private GameObject buy;
    private Text buyCoinText;

    [HideInInspector] public int Car1, Car2, Car3, Car4, Car5, CarToShow;
    /// <summary>
    /// Range only clamps the inspector slider to 1..12 with a default of 1; Awake copies the value
    /// into GetCar1 unchecked, so a value set from code is not limited.
    /// </summary>
    [Range(1, 12)]
    public int Car1Type = 1;
    [Range(1, 12)]
    public int Car2Type = 1;
    [Range(1, 12)]
    public int Car3Type = 1;
    [Range(1, 12)]
    public int Car4Type = 1;
    [Range(1, 12)]
    public int Car5Type = 1;
    [HideInInspector] public int ChosenCar;
    [HideInInspector] public int Car1Duration, Car2Duration, Car3Duration, Car4Duration, Car5Duration;
    [HideInInspector] public int Oil;
    [HideInInspector] public int Audio;
    [HideInInspector] public int Control;
    [HideInInspector] public int Coin;
    [HideInInspector] public int Level;
    /// <summary>
    /// One field per level, Star1 to Star25, matching the twenty-five level and star images cached
    /// in Awake.
    /// </summary>
    [HideInInspector]
    public int Star1, Star2, Star3, Star4, Star5, Star6, Star7, Star8, Star9, Star10,
               Star11, Star12, Star13, Star14, Star15, Star16, Star17, Star18, Star19, Star20,
               Star21, Star22, Star23, Star24, Star25;

    UnityAdsOnLoad unityAdScript;
    GameObject watchVideoButton;

    [HideInInspector] public int Car1Texture, Car2Texture, Car3Texture, Car4Texture, Car5Texture;

    private GameObject control1;
    private GameObject control2;
    private GameObject control3;
    private GameObject control4;
    private GameObject control5;
    private GameObject control6;

    /// <summary>
    /// Built in Awake from Color32(118, 118, 118, 125), which converts to roughly 0.46 for each
    /// color channel and 0.49 alpha, a half-transparent gray.
    /// </summary>
    private Color grayColor;

    /// <summary>
    /// Each array is created in Awake with exactly two slots, before InitAllCars and the other
    /// refresh calls run, so those calls find the arrays already allocated.
    /// </summary>
    private Renderer[] visual1renderer;
    private Renderer[] visual2renderer;
    private Renderer[] visual3renderer;
    private Renderer[] visual4renderer;
    private Renderer[] visual5renderer;

    private Color lightGreen;
    private Color lightMetallic;
    private Color mint;
    private Color orange;
    private Color pink;
    private Color purple;

    /// <summary>
    /// Handler for GoogleMobileAd.OnInterstitialLoaded; it only raises the static
    /// GameManager.InterIsReady flag and touches no field of this instance.
    /// </summary>
    private void OnInterstitialLoaded()
    {
        GameManager.InterIsReady = true;
    }


    /// <summary>
    /// Volume is global to the AudioListener, so enabling this component unmutes every sound in the
    /// game, not just menu sounds.
    /// </summary>
    void OnEnable()
    {
        AudioListener.volume = 1;
    }

    /// <summary>
    /// Disabling or destroying this component sets the global listener volume to 0, and it stays
    /// muted until some code sets it again.
    /// </summary>
    void OnDisable()
    {
        AudioListener.volume = 0;
    }

    /// <summary>
    /// The event is static, so without removing the handler each reload of the scene would add
    /// another subscription and keep the destroyed instance referenced by the delegate.
    /// </summary>
    void OnDestroy()
    {
        GoogleMobileAd.OnInterstitialLoaded -= this.OnInterstitialLoaded;
    }

    /// <summary>
    /// Lookups below stop at the first missing object: Find, FindGameObjectWithTag or FindChild
    /// returning null makes the next member access throw, and nothing after that point in Awake
    /// runs.
    /// </summary>
    void Awake()
    {
        // Releases assets that no live object still references, such as those left by the
        // previously loaded scene, before this menu loads its own.
        Resources.UnloadUnusedAssets();

        // Init runs before the handler is added and the interstitial load starts, so a load that
        // finishes quickly still finds OnInterstitialLoaded subscribed.
        GoogleMobileAd.Init();
        GoogleMobileAd.OnInterstitialLoaded += this.OnInterstitialLoaded;
        GoogleMobileAd.LoadInterstitialAd();
        
        // HasKey is true on every launch after the first because the key is written right after
        // InitInformation, so InitInformation runs once per install or until saved prefs are
        // cleared.
        if (!PlayerPrefs.HasKey("Inited"))
        {
            InitInformation();
            PlayerPrefs.SetInt("Inited", 1);

        }
        else
        {
            Debug.Log("Already Inited");
        }

        // Logs the stored integer; after either branch this is 1 unless other code stored a
        // different value under "Inited".
        Debug.Log("Init value is: " + PlayerPrefs.GetInt("Inited"));

        // Copies happen on every Awake, so a changed inspector value reaches the statics at the
        // next load of this scene.
        GetCar1 = Car1Type;
        GetCar2 = Car2Type;
        GetCar3 = Car3Type;
        GetCar4 = Car4Type;
        GetCar5 = Car5Type;

        visual1renderer = new Renderer[2];
        visual2renderer = new Renderer[2];
        visual3renderer = new Renderer[2];
        visual4renderer = new Renderer[2];
        visual5renderer = new Renderer[2];

        // Color32 takes bytes 0..255 and is converted to a float Color on assignment to the Color
        // field.
        grayColor = new Color32(118, 118, 118, 125);

        // FindGameObjectWithTag and GameObject.Find return only active objects, so every object
        // found this way must be active when the scene loads.
        mainMenuCanvas = GameObject.FindGameObjectWithTag("MainMenuCanvas");
        lockImage = mainMenuCanvas.transform.FindChild("Middle").FindChild("Lock").gameObject;
        // Hidden right after the lookup; once inactive it could no longer be found by tag or name,
        // so the reference must be cached first.
        lockImage.SetActive(false);

        settingsCanvas = GameObject.FindGameObjectWithTag("SettingsCanvas");
        // NegativeInfo is found by name and then deactivated at once, for the same reason as the
        // lock image: an inactive object is invisible to GameObject.Find.
        negativeInfo = GameObject.Find("NegativeInfo");
        negativeInfo.SetActive(false);
        // Transform.FindChild searches only direct children by name, so each step of the path must
        // match the hierarchy exactly and in order.
        control1 = settingsCanvas.transform.FindChild("SettingsPanel").FindChild("Control").FindChild("Control1").gameObject;
        control2 = settingsCanvas.transform.FindChild("SettingsPanel").FindChild("Control").FindChild("Control2").gameObject;
        control3 = settingsCanvas.transform.FindChild("SettingsPanel").FindChild("Control").FindChild("Control3").gameObject;
        control4 = settingsCanvas.transform.FindChild("SettingsPanel").FindChild("Control").FindChild("Control4").gameObject;
        control5 = settingsCanvas.transform.FindChild("SettingsPanel").FindChild("Control").FindChild("Control5").gameObject;
        control6 = settingsCanvas.transform.FindChild("SettingsPanel").FindChild("Control").FindChild("Control6").gameObject;

        level_1_10_Canvas = GameObject.FindGameObjectWithTag("Level_1_10");
        level1 = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Level1").gameObject.GetComponent<Image>();
        level2 = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Level2").gameObject.GetComponent<Image>();
        level3 = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Level3").gameObject.GetComponent<Image>();
        level4 = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Level4").gameObject.GetComponent<Image>();
        level5 = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Level5").gameObject.GetComponent<Image>();
        level6 = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Level6").gameObject.GetComponent<Image>();
        level7 = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Level7").gameObject.GetComponent<Image>();
        level8 = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Level8").gameObject.GetComponent<Image>();
        level9 = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Level9").gameObject.GetComponent<Image>();

        level1star = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Star1").gameObject.GetComponent<Image>();
        level2star = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Star2").gameObject.GetComponent<Image>();
        level3star = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Star3").gameObject.GetComponent<Image>();
        level4star = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Star4").gameObject.GetComponent<Image>();
        level5star = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Star5").gameObject.GetComponent<Image>();
        level6star = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Star6").gameObject.GetComponent<Image>();
        level7star = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Star7").gameObject.GetComponent<Image>();
        level8star = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Star8").gameObject.GetComponent<Image>();
        level9star = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Star9").gameObject.GetComponent<Image>();
        level10star= level_1_10_Canvas.transform.FindChild("Panel").FindChild("Star10").gameObject.GetComponent<Image>();
        // Assigned after the star lookups, but still before level10text reads level10.transform,
        // which is all the text lookup needs.
        level10 = level_1_10_Canvas.transform.FindChild("Panel").FindChild("Level10").gameObject.GetComponent<Image>();

        level_11_20_Canvas = GameObject.FindGameObjectWithTag("Level_11_20");
        level11 = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Level11").gameObject.GetComponent<Image>();
        level12 = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Level12").gameObject.GetComponent<Image>();
        level13 = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Level13").gameObject.GetComponent<Image>();
        level14 = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Level14").gameObject.GetComponent<Image>();
        level15 = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Level15").gameObject.GetComponent<Image>();
        level16 = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Level16").gameObject.GetComponent<Image>();
        level17 = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Level17").gameObject.GetComponent<Image>();
        level18 = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Level18").gameObject.GetComponent<Image>();
        level19 = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Level19").gameObject.GetComponent<Image>();
        level20 = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Level20").gameObject.GetComponent<Image>();

        level11star = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Star11").gameObject.GetComponent<Image>();
        level12star = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Star12").gameObject.GetComponent<Image>();
        level13star = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Star13").gameObject.GetComponent<Image>();
        level14star = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Star14").gameObject.GetComponent<Image>();
        level15star = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Star15").gameObject.GetComponent<Image>();
        level16star = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Star16").gameObject.GetComponent<Image>();
        level17star = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Star17").gameObject.GetComponent<Image>();
        level18star = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Star18").gameObject.GetComponent<Image>();
        level19star = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Star19").gameObject.GetComponent<Image>();
        level20star = level_11_20_Canvas.transform.FindChild("Panel").FindChild("Star20").gameObject.GetComponent<Image>();

        // Tag used for the third level canvas, which holds levels 21 to 25.
        level_21_25_Canvas = GameObject.FindGameObjectWithTag("Level_21_30");
        level21 = level_21_25_Canvas.transform.FindChild("Panel").FindChild("Level21").gameObject.GetComponent<Image>();
        level22 = level_21_25_Canvas.transform.FindChild("Panel").FindChild("Level22").gameObject.GetComponent<Image>();
        level23 = level_21_25_Canvas.transform.FindChild("Panel").FindChild("Level23").gameObject.GetComponent<Image>();
        level24 = level_21_25_Canvas.transform.FindChild("Panel").FindChild("Level24").gameObject.GetComponent<Image>();
        level25 = level_21_25_Canvas.transform.FindChild("Panel").FindChild("Level25").gameObject.GetComponent<Image>();

        level21star = level_21_25_Canvas.transform.FindChild("Panel").FindChild("Star21").gameObject.GetComponent<Image>();
        level22star = level_21_25_Canvas.transform.FindChild("Panel").FindChild("Star22").gameObject.GetComponent<Image>();
        level23star = level_21_25_Canvas.transform.FindChild("Panel").FindChild("Star23").gameObject.GetComponent<Image>();
        level24star = level_21_25_Canvas.transform.FindChild("Panel").FindChild("Star24").gameObject.GetComponent<Image>();
        level25star = level_21_25_Canvas.transform.FindChild("Panel").FindChild("Star25").gameObject.GetComponent<Image>();

        // Each text is a direct child named "Text" of its level image, so these lookups must run
        // after all twenty-five level images above are assigned.
        level1text = level1.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level2text = level2.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level3text = level3.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level4text = level4.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level5text = level5.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level6text = level6.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level7text = level7.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level8text = level8.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level9text = level9.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level10text = level10.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level11text = level11.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level12text = level12.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level13text = level13.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level14text = level14.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level15text = level15.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level16text = level16.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level17text = level17.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level18text = level18.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level19text = level19.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level20text = level20.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level21text = level21.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level22text = level22.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level23text = level23.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level24text = level24.transform.FindChild("Text").gameObject.GetComponent<Text>();
        level25text = level25.transform.FindChild("Text").gameObject.GetComponent<Text>();

        // Deactivated right after it is found, so it only stays available through this cached
        // reference.
        loadingScreen = GameObject.Find("Loading");
        loadingScreen.SetActive(false);

        carPosTransform = GameObject.Find("CarPos").GetComponent<Transform>();
        sceneTransform = GameObject.Find("Scene").GetComponent<Transform>();
        fuelText = GameObject.FindGameObjectWithTag("FuelText").GetComponent<Text>();
        oilStatus = GameObject.FindGameObjectWithTag("OilStatus").GetComponent<Text>();
        serviceText = GameObject.FindGameObjectWithTag("ServiceText").GetComponent<Text>();
        damageStatus = GameObject.FindGameObjectWithTag("DamageStatus").GetComponent<Text>();
        // The oil and damage status images are taken from the parents of their text labels, so
        // each text must stay a direct child of the object carrying its Image.
        oilStatusImage = oilStatus.transform.parent.gameObject.GetComponent<Image>();
        damageStatusImage = damageStatus.transform.parent.gameObject.GetComponent<Image>();
        coinText = GameObject.FindGameObjectWithTag("CoinText").GetComponent<Text>();
        carColorImage = GameObject.FindGameObjectWithTag("CarTexture").GetComponent<Image>();
        bought = GameObject.FindGameObjectWithTag("Acquired");
        buy = GameObject.FindGameObjectWithTag("Buy");
        buyCoinText = GameObject.FindGameObjectWithTag("BuyCoinText").GetComponent<Text>();

        // Requires an object named "UnityAds" carrying an UnityAdsOnLoad component; GetComponent
        // returns null if the component is missing.
        unityAdScript = GameObject.Find("UnityAds").GetComponent<UnityAdsOnLoad>();
        watchVideoButton = GameObject.FindGameObjectWithTag("V4VC");

        // Clips are loaded from an "Audio" folder inside a Resources folder; Resources.Load
        // returns null for a missing path rather than throwing.
        click = Resources.Load<AudioClip>("Audio/click");
        negative = Resources.Load<AudioClip>("Audio/negative");
        positive = Resources.Load<AudioClip>("Audio/positive");

        // These calls come last in Awake because they run only after every canvas, image, text and
        // transform above has been cached.
        InitAllCars();

        VisibleCarToShow();

        UpdateCarTexture();

        UpdateLevels();

        UpdateControlSection();

    }

    // Use this for initialization
    void Start()
    {
        // Start runs after every Awake in the scene and before the first Update, so the state is
        // set and these displays are refreshed before the first frame is drawn.
        menuState = MenuStates.MainMenu;
        CheckMenuState();
        UpdateStars();
        UpdateOilSprites();
        UpdateCoinText();
        UpdateDamageBar();
        UpdateColorSprites();
        UpdateAcquiredAndBuy();
    }

    public void ExitGameButton()
    {
        // Application.Quit closes the player on device builds; inside the editor it has no effect.
        Application.Quit();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.A))
        {
            PlayerPrefs.SetInt("Coin", 15000);
        }
        // The static flag is read every frame, so the button appears or disappears within a frame
        // of the ad readiness changing.
        if(UnityAdsOnLoad.ready)
        {
            watchVideoButton.SetActive(true);
        }
        else
        {
            watchVideoButton.SetActive(false);
        }
        // Refreshing every frame lets coin changes made anywhere, for example through PlayerPrefs,
        // reach the label without an explicit call.
        UpdateCoinText();
        // Yaw grows by 20 degrees per second regardless of frame rate; at 60 fps deltaTime is
        // about 0.0167, adding roughly 0.33 degrees per frame, and x and z are written back
        // unchanged.
        carPosTransform.eulerAngles = new Vector3(carPosTransform.eulerAngles.x,
                                                carPosTransform.eulerAngles.y + 20 * Time.deltaTime,
                                                carPosTransform.eulerAngles.z);
    }
}
