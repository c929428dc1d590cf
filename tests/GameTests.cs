/*
 * Plays the whole game through the host, starting each test from a fresh install. Each test opens
 * the menu, stores settings in PlayerPrefs and selects a level, then plays it by calling
 * GameManager's handlers, sending pointer events or tilt, and advancing time with
 * Player.RunSeconds or RunFrames. Results are read back by scene path (active objects, sprite
 * names, texts, bar scales, canvas alphas), from PlayerPrefs, and from the car's data bus. On that
 * bus, input slots 0, 1, 2, 3 and 5 carry steer, gas, brake, handbrake and gear, with 10000 as
 * full scale. The timings rest on the stub car's kinematics: 3 m/s² of throttle up to 10 m/s, and
 * 8 m/s² of braking.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

public class GameTests
{
    // A fresh install, the given save values, then the level selected from the menu as the program does.
    static GameManager Game(int control = 1, int camera = 1, int level = 1, params (string key, int value)[] prefs)
    {
        // The save values are written after the menu has loaded and before SelectLevel, so the
        // level reads them when it starts. Setting "Level"+level to 1 marks the level as opened;
        // the win tests expect the same key for the next level. The one second run covers the
        // loading delay that the Retry and MainMenu tests also expect.
        MenuManager menu = Host.Menu();
        PlayerPrefs.SetInt("Control", control);
        PlayerPrefs.SetInt("Camera", camera);
        PlayerPrefs.SetInt("Level" + level, 1);
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        menu.SelectLevel(level);
        Player.RunSeconds(1);
        Assert.Equal("Game", Player.SceneName);
        return Object.FindObjectOfType<GameManager>();
    }

    static bool On(string path) => Host.At(path).activeInHierarchy;
    static string Sprite(string path) => Host.At(path).GetComponent<Image>().sprite?.name;
    static bool Lit(string light) => Host.At("Car1(Clone)/Lights/" + light).GetComponent<LensFlare>().enabled;
    static int[] Input(GameManager gm) => gm.car.GetComponent<VPVehicleBase>().data.Get(Channel.Input);
    /// <summary>
    /// The stub car writes its forward speed in mm/s to vehicle slot 0. So 3000 reads as 3 m/s, and
    /// reversing gives negative values.
    /// </summary>
    static float Speed(GameManager gm) => gm.car.GetComponent<VPVehicleBase>().data.Get(Channel.Vehicle, 0) / 1000f;
    /// <summary>
    /// Reads the private static event on GoogleMobileAd by reflection and counts its subscribers.
    /// An event with no subscribers holds null, which counts as 0.
    /// </summary>
    static int AdListeners(string adEvent) =>
        (typeof(GoogleMobileAd).GetField(adEvent, BindingFlags.Static | BindingFlags.NonPublic).GetValue(null) as System.Delegate)?.GetInvocationList().Length ?? 0;
    static float Alpha(string path) => Host.At(path).GetComponent<CanvasGroup>().alpha;
    /// <summary>
    /// Keeps the order of the given paths and joins the active ones with commas. With none active
    /// the result is an empty string.
    /// </summary>
    static string Active(params string[] paths) => string.Join(",", paths.Where(On));
    /// <summary>
    /// The order follows the Camera setting: index 0 is setting 1 (MainCamera) and index 4 is
    /// setting 5 (TopCam), as the cycle test asserts.
    /// </summary>
    static readonly string[] Cameras =
        { "MainCamera", "Car1(Clone)/DriverCam", "Car1(Clone)/HoodCam", "Car1(Clone)/GroundCam", "Car1(Clone)/TopCam" };

    // Straight ahead on full gas, then the brake: the car stops in the parking spot.
    static void DriveIntoSpot(GameManager gm)
    {
        // With the stub car, 3.4 s at 3 m/s² hits the 10 m/s cap near 3.33 s, about 17 m out.
        // Braking at 8 m/s² then adds about 6 m more (10²/16). The parking tests rely on this
        // distance.
        gm.GasDown();
        Player.RunSeconds(3.4f);
        gm.GasUp();
        gm.BrakeDown();
    }

    // Stop, shift, and drive the other way for a while.
    static void StopShiftAndGo(GameManager gm, float seconds)
    {
        // 1.5 s of braking at 8 m/s² removes 12 m/s, more than the 10 m/s top speed. So the car is
        // always at rest before the shift, which the game refuses above 0.5 m/s.
        gm.GasUp();
        gm.BrakeDown();
        Player.RunSeconds(1.5f);
        gm.Gear();
        gm.BrakeUp();
        gm.GasDown();
        Player.RunSeconds(seconds);
    }

    static void PointerOn(EventTrigger wheel, string phase, float x, float y)
    {
        // Positions share coordinates with the wheel centre (200,200) that the steering test uses.
        // Any phase other than down or drag calls OnEndDrag, so "up" ends the drag rather than
        // calling OnPointerUp.
        var data = new PointerEventData { position = new Vector2(x, y) };
        if (phase == "down") wheel.OnPointerDown(data);
        else if (phase == "drag") wheel.OnDrag(data);
        else wheel.OnEndDrag(data);
    }

    // ---- Features ----

    [Fact]
    public void LevelStartBuildsTheLevelCarControlsCameraHudAndFadingTitle()
    {
        // Control 2 and camera 3 select Control2 and HoodCam. Oil 60 and Car1Duration 50 show as
        // bar heights .6 and .5, and Car1Texture 3 selects the material named 03.
        GameManager gm = Game(2, 3, 1, ("Oil", 60), ("Car1Duration", 50), ("Car1Texture", 3));
        Assert.Equal("Car1(Clone)", gm.car.name);
        Assert.Equal((0f, 0f), (gm.car.transform.position.x, gm.car.transform.position.z));
        Assert.Equal("CarMaterial/03", Host.At("Car1(Clone)/Body/BodyMesh/body").GetComponent<Renderer>().materials[0].name);
        Assert.Equal("Canvas/Control2", Active("Canvas/Control1", "Canvas/Control2", "Canvas/Control3", "Canvas/Control4", "Canvas/Control5", "Canvas/Control6"));
        Assert.Equal("Car1(Clone)/HoodCam", Active(Cameras));
        Assert.Equal("Hit: 0/3", Host.Text("HitCount"));
        Assert.Equal(new Vector3(1, .6f, 1), Host.At("Canvas/HUD/OilBar/Bar").transform.localScale);
        Assert.Equal(new Vector3(1, .5f, 1), Host.At("Canvas/HUD/DamageBar/Bar").transform.localScale);
        Text title = Host.At("Canvas/LevelInfo").GetComponent<Text>();
        Assert.Equal("Level 1", title.text);
        // The title starts fully opaque. Its fade is read through FadedAlpha because
        // CrossFadeAlpha leaves color.a untouched.
        Assert.Equal(1, title.FadedAlpha);
        Assert.False(On("Canvas/LevelInfo2"));
        Player.RunSeconds(0.9f); // one second into the level the title fades and the small title shows
        Assert.InRange(title.FadedAlpha, 0.01f, 0.99f);
        Assert.True(On("Canvas/LevelInfo2"));
        Assert.Equal("Level 1", Host.Text("LevelInfo2"));
        // 0.8 s later, 1.7 s after the level opened, the large title has been switched off.
        Player.RunSeconds(0.8f);
        Assert.False(On("Canvas/LevelInfo"));
    }

    [Fact]
    public void GasAndBrakeSwapSpritesLightTheBrakesAndDriveTheVehicleInput()
    {
        GameManager gm = Game();
        gm.GasDown();
        // One frame is needed before the pressed pedal shows in input slot 1 at the full 10000.
        Player.RunFrames(1);
        Assert.Equal("Hud/gasDown", Sprite("Canvas/Control1/Gas"));
        Assert.Equal(10000, Input(gm)[1]);
        Player.RunSeconds(1);
        // After 1 s at 3 m/s² the car has gone about 1.5 m forward along z.
        Assert.True(gm.car.transform.position.z > 1);
        gm.GasUp();
        gm.BrakeDown();
        Player.RunFrames(1);
        Assert.Equal("Hud/gas", Sprite("Canvas/Control1/Gas"));
        Assert.Equal("Hud/brakeDown", Sprite("Canvas/Control1/Brake"));
        Assert.Equal((0, 10000), (Input(gm)[1], Input(gm)[2]));
        // Braking lights four of the red lights; red5 stays off.
        Assert.True(Lit("red1") && Lit("red2") && Lit("red3") && Lit("red4") && !Lit("red5"));
        gm.BrakeUp();
        Player.RunFrames(1);
        Assert.Equal("Hud/brake", Sprite("Canvas/Control1/Brake"));
        Assert.Equal(0, Input(gm)[2]);
        Assert.False(Lit("red1"));
    }

    [Fact]
    public void GearShiftsToReverseWithLightsSpriteAndRearCameraAndBack()
    {
        // Camera 2 is DriverCam. Reverse swaps it for the back camera under DangerCheck, and
        // shifting back restores it.
        GameManager gm = Game(1, 2);
        gm.Gear();
        Player.RunFrames(1);
        Assert.Equal(-1, Input(gm)[5]);
        Assert.Equal("Hud/gearR", Sprite("Canvas/Control1/Gear"));
        Assert.True(Lit("white1") && Lit("white2") && !Lit("white3"));
        Assert.True(On("DangerCheck/BackCamera") && !On("Car1(Clone)/DriverCam"));
        gm.GasDown();
        Player.RunSeconds(0.5f);
        // Half a second of reverse throttle gives about -1.5 m/s and roughly -0.4 m of travel.
        Assert.True(gm.car.transform.position.z < 0);
        gm.GasUp();
        gm.BrakeDown();
        Player.RunSeconds(1);
        gm.Gear();
        Player.RunFrames(1);
        Assert.Equal(0, Input(gm)[5]);
        Assert.Equal("Hud/gearD", Sprite("Canvas/Control1/Gear"));
        Assert.False(Lit("white1"));
        Assert.True(On("Car1(Clone)/DriverCam") && !On("DangerCheck/BackCamera"));
    }

    [Fact]
    public void HandbrakeTogglesItsSpriteAndInput()
    {
        GameManager gm = Game();
        gm.Handbrake();
        Player.RunFrames(1);
        Assert.Equal("Hud/handbrakeOn", Sprite("Canvas/Control1/Handbrake"));
        Assert.Equal(10000, Input(gm)[3]);
        gm.Handbrake();
        Player.RunFrames(1);
        Assert.Equal("Hud/handbrakeOff", Sprite("Canvas/Control1/Handbrake"));
        Assert.Equal(0, Input(gm)[3]);
    }

    [Fact]
    public void DraggingTheWheelSteersAndItSpringsBackOnRelease()
    {
        GameManager gm = Game(1);
        EventTrigger wheel = Host.At("Canvas/Control1/Steer").GetComponent<EventTrigger>();
        // The pointer goes down 100 units above the centre and is dragged to 100 units right of
        // it, a 90° clockwise turn. The expected GetInput of 0.18 is 90/500, and steer slot 1800
        // is 0.18 × 10000; the range allows for the float being cut down to 1799.
        PointerOn(wheel, "down", 200, 300); // straight above the wheel's centre (200,200)
        PointerOn(wheel, "drag", 300, 200); // a quarter turn to the right
        Player.RunFrames(2);
        Assert.Equal(90, gm.wheelAngle, 3);
        Assert.Equal(0.18f, gm.GetInput(), 3);
        Assert.InRange(Input(gm)[0], 1799, 1800);
        // A clockwise turn on screen is a negative z rotation, which reads back as 270.
        Assert.Equal(270, Host.At("Canvas/Control1/Steer").transform.eulerAngles.z, 1);
        Assert.Equal(1, Alpha("Canvas/Control1/Steer"));
        PointerOn(wheel, "up", 300, 200);
        Player.RunFrames(1);
        // In the release frame the wheel comes back 10° (90 to 80) and its canvas group dims to
        // half. Ten more frames are enough to reach 0 from 80.
        Assert.Equal(80, gm.wheelAngle, 3);
        Assert.Equal(0.5f, Alpha("Canvas/Control1/Steer"));
        Player.RunFrames(10);
        Assert.Equal(0, gm.wheelAngle);
    }

    [Fact]
    public void TiltSteersByTheAcceleration()
    {
        GameManager gm = Game(3);
        // The expected -4000 is twice the tilt of -0.2, taken to the 10000 scale.
        UnityEngine.Input.acceleration = new Vector3(-0.2f, 0, 0);
        Player.RunFrames(2);
        Assert.Equal(-4000, Input(gm)[0]);
        Assert.Equal(108, Host.At("Car1(Clone)/Body/BodyMesh/steeringWheel").transform.localEulerAngles.z, 1);
    }

    [Fact]
    public void ArrowsSteerWhileHeldAndReturnWhenReleased()
    {
        GameManager gm = Game(5);
        Assert.True(On("Canvas/Control5/LeftArrow"));
        gm.LeftArrowDown();
        // While the arrow is held, steer builds up over frames: between -3000 and -5000 after 5
        // frames and the full -10000 by 15. Releasing returns it to 0 within 15 frames.
        Player.RunFrames(5);
        Assert.InRange(Input(gm)[0], -5000, -3000);
        Player.RunFrames(10);
        Assert.Equal(-10000, Input(gm)[0]);
        gm.LeftArrowUp();
        gm.RightArrowDown();
        Player.RunFrames(25);
        Assert.Equal(10000, Input(gm)[0]);
        gm.RightArrowUp();
        Player.RunFrames(15);
        Assert.Equal(0, Input(gm)[0]);
    }

    [Fact]
    public void CameraButtonOnTheGroundCamInReverseMovesToTheTopCamAndDropsTheRearCamera()
    {
        // Camera 4 is GroundCam. In reverse none of the five listed cameras is active, only the
        // back camera.
        GameManager gm = Game(1, 4);
        gm.Gear();
        Player.RunFrames(1);
        Assert.Equal("", Active(Cameras));
        Assert.True(On("DangerCheck/BackCamera"));
        gm.CameraButton();
        Player.RunFrames(1);
        // The button moves on to setting 5 and stores it. The back camera goes off even though the
        // gear is still reverse.
        Assert.Equal("Car1(Clone)/TopCam", Active(Cameras));
        Assert.False(On("DangerCheck/BackCamera"));
        Assert.Equal(5, PlayerPrefs.GetInt("Camera"));
    }

    [Fact]
    public void OilDripsOnePointEachThreeSecondsOfGas()
    {
        GameManager gm = Game();
        gm.GasDown();
        // On the first frame of gas, Oil already reads 99 from the fresh value. The next point
        // goes between 2.9 and 3.1 s later, and four seconds of braking take none.
        Player.RunFrames(1);
        Assert.Equal(99, PlayerPrefs.GetInt("Oil"));
        Player.RunSeconds(2.9f);
        Assert.Equal(99, PlayerPrefs.GetInt("Oil"));
        Player.RunSeconds(0.2f);
        Assert.Equal(98, PlayerPrefs.GetInt("Oil"));
        // The bar height is the oil value over 100, so 98 gives .98.
        Assert.Equal(new Vector3(1, .98f, 1), Host.At("Canvas/HUD/OilBar/Bar").transform.localScale);
        gm.GasUp();
        gm.BrakeDown();
        Player.RunSeconds(4);
        Assert.Equal(98, PlayerPrefs.GetInt("Oil"));
    }

    [Fact]
    public void HittingTheAccidentCarDamagesCountsAndVibrates()
    {
        GameManager gm = Game(3, 2);
        int vibrations = Handheld.Vibrations;
        // On control 3, a tilt of 0.15 steers the car into the accident car, which it reaches
        // between 2.2 and 2.8 s.
        UnityEngine.Input.acceleration = new Vector3(0.15f, 0, 0);
        gm.GasDown();
        Player.RunSeconds(2.2f);
        Assert.Equal(0, GameManager.hitCount);
        Player.RunSeconds(0.6f);
        Assert.Equal(1, GameManager.hitCount);
        Assert.Equal("Hit: 1/3", Host.Text("HitCount"));
        Assert.Equal(Color.yellow, Host.At("Canvas/HUD/HitCount").GetComponent<Text>().color);
        // The hit takes Car1Duration from its fresh value to 95, shown as a .95 damage bar. The
        // hit counter turns yellow on the first hit.
        Assert.Equal(95, PlayerPrefs.GetInt("Car1Duration"));
        Assert.Equal(new Vector3(1, .95f, 1), Host.At("Canvas/HUD/DamageBar/Bar").transform.localScale);
        // Vibrations are compared with the count taken at the start, so only this hit is counted.
        Assert.Equal(vibrations + 1, Handheld.Vibrations);
    }

    [Fact]
    public void DangerWarningShowsNearTheAccidentCarAndEndsOnLeaving()
    {
        GameManager gm = Game(1, 2);
        gm.GasDown();
        Player.RunSeconds(2);
        // The marker is spawned as a clone under the level's Accident object. Later it is hidden
        // rather than destroyed, so the same Transform can be checked again.
        Transform marker = gm.level.transform.FindChild("Accident").FindChild("DangerCanvas(Clone)");
        Assert.NotNull(marker);
        Assert.True(marker.gameObject.activeSelf);
        Assert.True(gm.DangerIcon.enabled);
        Assert.True(Host.At("DangerCheck").GetComponent<AudioSource>().isPlaying);
        Player.RunSeconds(1.4f);
        gm.GasUp();
        gm.BrakeDown();
        Player.RunSeconds(1.5f); // stopped in the spot, far past the accident car
        Assert.False(marker.gameObject.activeSelf);
        Assert.False(gm.DangerIcon.enabled);
    }

    [Fact]
    public void ParkingFillsTheProgressAutoBrakesAtThreeQuartersAndWinsAfterThreeSeconds()
    {
        GameManager gm = Game(1, 2);
        DriveIntoSpot(gm);
        Player.RunSeconds(1.2f);
        // On camera 2 the Info2D panel shows the parking progress and InfoCanvas stays at alpha 0.
        // With camera 1 the win test sees the opposite.
        Assert.Equal((0f, 1f), (Alpha("InfoCanvas"), Alpha("Info2D")));
        Player.RunSeconds(0.5f);
        string percent = Host.At("Info2D/Panel/Percent").GetComponent<Text>().text;
        // The percent has one decimal and, 1.7 s after braking began, lies between 20 and 60. It
        // is parsed with the invariant culture because the text uses a dot, and both panels must
        // show the same text.
        Assert.Matches(@"^\d+\.\d%$", percent);
        Assert.InRange(float.Parse(percent.TrimEnd('%'), System.Globalization.CultureInfo.InvariantCulture), 20, 60);
        Assert.Equal(percent, Host.At("InfoCanvas/Percent").GetComponent<Text>().text);
        gm.BrakeUp();
        Player.RunFrames(2);
        // Two frames after the test releases the brake, slot 2 reads 0. So the later 10000 is set
        // by the game, not by the test.
        Assert.Equal(0, Input(gm)[2]);
        Player.RunSeconds(1.6f); // past 75 %: the game brakes by itself
        Assert.Equal(10000, Input(gm)[2]);
        Assert.True(Lit("red1"));
        Assert.False(On("Canvas/WinMenu"));
        Player.RunSeconds(0.8f);
        // About three seconds after stopping, progress reads 100.0% and the win menu has become
        // active.
        Assert.Equal("100.0%", Host.At("Info2D/Panel/Percent").GetComponent<Text>().text);
        Assert.True(On("Canvas/WinMenu"));
    }

    [Fact]
    public void WinSequenceShowsStarsCoinsBarsAndTheMenuAndUnlocksTheNextLevel()
    {
        var log = new List<string>();
        GameManager gm = Game(1, 1, 1, ("Car1Duration", 60));
        // Log capture starts only after the level has loaded, so only lines from the win flow are
        // counted. Assert.Single requires exactly one interstitial line.
        Debug.Output = log.Add;
        DriveIntoSpot(gm);
        Player.RunSeconds(1.5f);
        Assert.Equal((1f, 0f), (Alpha("InfoCanvas"), Alpha("Info2D")));
        Player.RunSeconds(2.6f); // parked three seconds: the win screen, then an interstitial
        // The win screen replaces the HUD and controls, and Level2 is unlocked before any star
        // shows.
        Assert.True(On("Canvas/WinScreen") && !On("Canvas/HUD") && !On("Canvas/Control1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level2"));
        Player.RunSeconds(1.25f);
        Assert.Single(log, "Interstitial shown");
        // The success text comes first; the star and the right-hand buttons appear in a later
        // step, within the next two seconds.
        Assert.True(On("Canvas/WinMenu/SuccessText") && !On("Canvas/WinMenu/Left/Star") && !On("Canvas/WinMenu/Right"));
        Player.RunSeconds(2);
        Assert.Equal("Hud/3star", Sprite("Canvas/WinMenu/Left/Star"));
        Assert.Equal("100", Host.Text("CoinText"));
        // No hits give 3 stars and 100 coins, added to the fresh 100 to make 200. The win bars run
        // along x: .6 from Car1Duration 60, and .98 from the oil left after 3.4 s of gas.
        Assert.Equal((200, 3), (PlayerPrefs.GetInt("Coin"), PlayerPrefs.GetInt("Star1")));
        Assert.Equal(new Vector3(.6f, 1, 1), Host.At("Canvas/WinMenu/Left/DamageBarBG/DamageBarIn").transform.localScale);
        Assert.Equal(new Vector3(.98f, 1, 1), Host.At("Canvas/WinMenu/Left/OilBarBG/OilBarIn").transform.localScale);
        Assert.True(On("Canvas/WinMenu/Right/NextLevel"));
    }

    [Fact]
    public void PauseAndResume()
    {
        GameManager gm = Game();
        Host.Click("Pause");
        Assert.True(On("Canvas/PauseMenu") && !On("Canvas/HUD") && !On("Canvas/Control1") && !On("Canvas/LevelInfo2"));
        // Pause slows time to 0.01 rather than 0, and hides the HUD, the controls and the small
        // title.
        Assert.Equal(0.01f, Time.timeScale);
        Host.Click("Resume");
        Assert.True(!On("Canvas/PauseMenu") && On("Canvas/HUD") && On("Canvas/Control1"));
        Assert.Equal(1, Time.timeScale);
        // After resume the wheel still has exactly three trigger entries, so resuming must not
        // register the steering handlers again.
        Assert.Equal(3, gm.steeringWheel.GetComponent<EventTrigger>().delegates.Count);
    }

    [Fact]
    public void RetryReloadsTheGameAfterASecond()
    {
        GameManager gm = Game();
        // The count is taken before the retry and compared after the reload. So the reloaded level
        // must not leave an extra subscriber on the static ad event.
        int closedListeners = AdListeners("OnInterstitialClosed");
        Host.Click("Pause");
        Host.Click("Retry");
        Assert.True(On("Loading"));
        Assert.Equal(1, Time.timeScale);
        // At 0.9 s the old manager is still present; by 1.1 s the Game scene has been loaded anew.
        Player.RunSeconds(0.9f);
        Assert.Same(gm, Object.FindObjectOfType<GameManager>());
        Player.RunSeconds(0.2f);
        Assert.Equal("Game", Player.SceneName);
        Assert.NotSame(gm, Object.FindObjectOfType<GameManager>());
        Assert.Equal("Level 1", Host.Text("LevelInfo"));
        Assert.Equal(closedListeners, AdListeners("OnInterstitialClosed"));
    }

    [Theory]
    [InlineData(1, "Game", 2)]
    [InlineData(25, "Menu", 25)]
    public void NextLevelOpensTheFollowingLevelAndTheLastGoesToTheMenu(int level, string scene, int opened)
    {
        GameManager gm = Game(1, 1, level);
        // WinGame is called directly, and three seconds later NextLevel can be clicked. Level 25
        // stores 25 as LevelToOpen yet loads the menu, while level 1 stores 2 and opens it.
        gm.WinGame();
        Player.RunSeconds(3);
        Host.Click("NextLevel");
        Assert.Equal(opened, PlayerPrefs.GetInt("LevelToOpen"));
        Assert.True(On("Loading"));
        Player.RunSeconds(1);
        Assert.Equal(scene, Player.SceneName);
        if (scene == "Game") Assert.Equal("Level " + opened, Host.Text("LevelInfo"));
    }

    [Fact]
    public void MainMenuLoadsTheMenuAfterASecond()
    {
        Game();
        Host.Click("Pause");
        Host.Click("MainMenu");
        // Leaving through the pause menu restores time scale 1 at once, before the one second
        // load.
        Assert.Equal(1, Time.timeScale);
        Assert.True(On("Loading"));
        Player.RunSeconds(1);
        Assert.Equal("Menu", Player.SceneName);
    }

    [Fact]
    public void DebugInfoShowsTheWheelInputAndTruncatedAngle()
    {
        GameManager gm = Game();
        gm.wheelAngle = -26.5f;
        Player.RunFrames(1); // the released wheel turns back 10 degrees first
        // The expected numbers: -26.5 + 10 = -16.5, shown truncated as -16, and -16.5/500 =
        // -0.033, printed as -0.03.
        Assert.Equal("Input value: -0.03  Angle value: -16", Host.Text("DebugText"));
    }

    [Fact]
    public void Camera2KeepsTheTopCamAboveTheCarLookingDown()
    {
        GameManager gm = Game(3, 5);
        // Camera 5 puts TopCam on. Tilt 0.3 with gas turns the car past 5° of yaw, so the check
        // below is made with the car turned.
        UnityEngine.Input.acceleration = new Vector3(0.3f, 0, 0);
        gm.GasDown();
        Player.RunSeconds(1.5f);
        Transform top = Host.At("Car1(Clone)/TopCam").transform, car = gm.car.transform;
        Assert.True(car.eulerAngles.y > 5);
        top.localPosition = Vector3.zero; // knocked out of place, it is put back above the car
        Player.RunFrames(1);
        // TopCam is expected 9.15 above the car's position, pitched 90° to look straight down.
        Assert.True(Vector3.Distance(car.position + new Vector3(0, 9.15f, 0), top.position) < 0.001f);
        Assert.Equal(90, top.eulerAngles.x, 1);
    }

    [Fact]
    public void Camera3TurnsTheCompassWithTheCarsRoll()
    {
        GameManager gm = Game(1, 5);
        // A roll of 20° about z is expected to show as 20° of yaw on the compass.
        gm.car.transform.rotation = Quaternion.Euler(0, 0, 20);
        Player.RunFrames(1);
        Assert.Equal(20, Host.At("Car1(Clone)/TopCam/Compass").transform.localEulerAngles.y, 1);
    }

    [Fact]
    public void RendererDisablerHidesTheParkingCheckBoxes()
    {
        GameManager gm = Game();
        foreach (string side in new[] { "Front", "Back", "Left", "Right" })
        {
            Transform box = gm.level.transform.FindChild("ParkArea").FindChild(side);
            // Each box has its renderer off while its object stays active in the hierarchy.
            Assert.False(box.GetComponent<MeshRenderer>().enabled);
            Assert.True(box.gameObject.activeInHierarchy);
        }
    }

    [Fact]
    public void NegativeOilAndDamageAreClampedToZero()
    {
        Game();
        // These are written after the level is running. Within one frame all three keys are raised
        // to 0, Car4Duration included even though car 1 is driven.
        PlayerPrefs.SetInt("Oil", -1);
        PlayerPrefs.SetInt("Car1Duration", -5);
        PlayerPrefs.SetInt("Car4Duration", -3);
        Player.RunFrames(1);
        Assert.Equal((0, 0, 0), (PlayerPrefs.GetInt("Oil"), PlayerPrefs.GetInt("Car1Duration"), PlayerPrefs.GetInt("Car4Duration")));
    }

    // ---- Rules ----

    [Theory]
    [InlineData(0, "Hud/3star", 3, 100)]
    [InlineData(1, "Hud/2star", 2, 75)]
    [InlineData(2, "Hud/1star", 1, 50)]
    [InlineData(3, "Hud/nostar", 0, 0)]
    public void StarsAndCoinsGoByHits(int hits, string sprite, int stars, int coins)
    {
        GameManager gm = Game();
        gm.WinGame();
        // Stars are read from the win's third phase on (about 1.6 s); a third hit would also start
        // the lose flow, so the count is set just before they are read.
        Player.RunSeconds(1.2f);
        GameManager.hitCount = hits;
        Player.RunSeconds(0.8f);
        // Each hit costs one star and 25 coins, from 3 stars and 100 coins down to none at three
        // hits. The coins are added to the fresh total of 100.
        Assert.Equal(sprite, Sprite("Canvas/WinMenu/Left/Star"));
        Assert.Equal(stars, PlayerPrefs.GetInt("Star1"));
        Assert.Equal(coins.ToString(), Host.Text("CoinText"));
        Assert.Equal(100 + coins, PlayerPrefs.GetInt("Coin"));
    }

    [Fact]
    public void GasWhileRollingAgainstTheGearBrakes()
    {
        GameManager gm = Game();
        // One second of reverse throttle gives about -3 m/s, past the -2 check.
        gm.Gear();
        gm.GasDown();
        Player.RunSeconds(1);
        Assert.True(Speed(gm) < -2);
        gm.Gear(); // drive, still rolling backwards with the gas held
        Player.RunFrames(2);
        // With drive chosen while the car rolls back, the held gas becomes full brake until the
        // car stops. At 8 m/s² that takes under 0.4 s, leaving time to move forward within the
        // second.
        Assert.Equal((0, 10000), (Input(gm)[1], Input(gm)[2]));
        Player.RunSeconds(1);
        Assert.True(Speed(gm) > 0);
        Assert.Equal((10000, 0), (Input(gm)[1], Input(gm)[2]));
    }

    [Fact]
    public void ReverseIsRefusedAboveHalfAMetreASecond()
    {
        GameManager gm = Game();
        gm.GasDown();
        Player.RunSeconds(1);
        gm.Gear();
        Player.RunFrames(1);
        // At about 3 m/s the shift is refused: the gear slot stays 0, and neither the sprite nor
        // the reverse lights change.
        Assert.Equal(0, Input(gm)[5]);
        Assert.NotEqual("Hud/gearR", Sprite("Canvas/Control1/Gear"));
        Assert.False(Lit("white1"));
        gm.GasUp();
        gm.BrakeDown();
        Player.RunSeconds(1);
        Assert.InRange(Speed(gm), 0, 0.5f);
        gm.Gear();
        // No frame runs before this check, so the gear slot changes within the Gear call once
        // speed is at most 0.5 m/s.
        Assert.Equal(-1, Input(gm)[5]);
    }

    [Fact]
    public void ThirdHitLosesOnce()
    {
        var log = new List<string>();
        GameManager gm = Game(3, 2);
        Debug.Output = log.Add;
        UnityEngine.Input.acceleration = new Vector3(0.15f, 0, 0);
        gm.GasDown();
        Player.RunSeconds(2.8f);
        // Each StopShiftAndGo toggles the gear, so the legs alternate between reverse and drive
        // past the accident car. The count reaches 2 after two legs and 3 after four.
        StopShiftAndGo(gm, 2);
        StopShiftAndGo(gm, 2);
        Assert.Equal(2, GameManager.hitCount);
        Assert.False(On("Canvas/LoseScreen"));
        StopShiftAndGo(gm, 2);
        StopShiftAndGo(gm, 1.4f);
        Assert.Equal(3, GameManager.hitCount);
        Assert.True(On("Canvas/LoseScreen"));
        // Within 60 frames the lose screen gives way to the lose menu, with time slowed to 0.01.
        // The 200 further frames check that the interstitial is requested once, not every frame.
        Player.RunFrames(60);
        Assert.True(On("Canvas/LoseMenu") && !On("Canvas/LoseScreen") && !On("Canvas/HUD"));
        Assert.Equal(0.01f, Time.timeScale);
        Player.RunFrames(200);
        Assert.Single(log, "Interstitial shown");
        Assert.False(On("Canvas/LoseScreen"));
    }

    [Fact]
    public void WinUnlocksOnlyTheNextLevel()
    {
        GameManager gm = Game(1, 1, 24);
        // PlayerPrefs.All is copied first so that any key added or changed in the win frame can be
        // listed; only Level25 may change.
        var before = PlayerPrefs.All.ToDictionary(p => p.Key, p => p.Value);
        gm.WinGame();
        Player.RunFrames(1);
        var changed = PlayerPrefs.All.Where(p => !before.TryGetValue(p.Key, out int v) || v != p.Value).ToList();
        Assert.Equal(new[] { new KeyValuePair<string, int>("Level25", 1) }, changed);
    }

    [Fact]
    public void DangerIconStaysHiddenOnCameraOneAlsoOnComingBack()
    {
        GameManager gm = Game(1, 1);
        gm.GasDown();
        Player.RunSeconds(2);
        Transform marker = gm.level.transform.FindChild("Accident").FindChild("DangerCanvas(Clone)");
        Assert.True(marker.gameObject.activeSelf);
        // On camera 1 the marker over the accident car shows, but the HUD danger icon stays off.
        // It also stays off when the marker returns on the way back.
        Assert.False(gm.DangerIcon.enabled);
        Player.RunSeconds(1.4f);
        gm.GasUp();
        gm.BrakeDown();
        Player.RunSeconds(1.5f);
        Assert.False(marker.gameObject.activeSelf);
        gm.Gear();
        gm.BrakeUp();
        gm.GasDown();
        Player.RunSeconds(2); // back towards the accident car in reverse
        Assert.True(marker.gameObject.activeSelf);
        Assert.False(gm.DangerIcon.enabled);
    }

    [Fact]
    public void CameraButtonCyclesMainDriverHoodGroundTopInOrder()
    {
        GameManager gm = Game();
        // The list starts from setting 1. Each press then records the active camera and the stored
        // Camera setting, which wraps from 5 back to 1.
        var seen = new List<string> { Active(Cameras) };
        for (int i = 0; i < 5; i++)
        {
            gm.CameraButton();
            Player.RunFrames(1);
            seen.Add(Active(Cameras) + "=" + PlayerPrefs.GetInt("Camera"));
        }
        Assert.Equal(new[] { "MainCamera", "Car1(Clone)/DriverCam=2", "Car1(Clone)/HoodCam=3", "Car1(Clone)/GroundCam=4", "Car1(Clone)/TopCam=5", "MainCamera=1" }, seen);
    }
}
