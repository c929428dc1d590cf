/*
 * Tests that drive MenuManager through the Host helpers and check what it does. Each test starts a
 * fresh install with Host.Menu, or seeds the save with MenuWith and reloads the scene. It then
 * calls menu methods or clicks buttons, runs frames or seconds of play time, and asserts on
 * PlayerPrefs values and on scene objects found by path. All tests share the Player scene and
 * PlayerPrefs, so they rely on Host.Menu resetting both and on the assembly-wide setting that runs
 * tests one at a time.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    /// <summary>
    /// This must match the popup text exactly, including the trailing space and the embedded
    /// newline.
    /// </summary>
    const string NoCoin = "YOU DON'T HAVE ENOUGH COIN! \n WATCH VIDEO AD AND EARN! ";
    /// <summary>
    /// Locked level buttons and their labels are expected to carry exactly this translucent gray;
    /// unlocked ones are expected to be Color.white.
    /// </summary>
    static readonly Color Gray = new Color32(118, 118, 118, 125);

    /// <summary>
    /// activeInHierarchy counts an object as hidden when any parent is inactive, while Host.At
    /// still finds inactive objects, so the same path can be checked in both states.
    /// </summary>
    static bool On(string path) => Host.At(path).activeInHierarchy;
    static string Txt(string path) => Host.At(path).GetComponent<Text>().text;
    /// <summary>
    /// Graphic covers both Image and Text, so one helper reads the color of buttons, swatches and
    /// labels.
    /// </summary>
    static Color Col(string path) => Host.At(path).GetComponent<Graphic>().color;
    /// <summary>
    /// This reads the popup text even while the popup is hidden, so a test should check
    /// On("NegativeInfo") as well.
    /// </summary>
    static string Message => Txt("NegativeInfo/Panel/Image/Text");
    /// <summary>
    /// This reads the first material of a named part of the spawned car 1 model, so it only works
    /// while Car1(Clone) exists.
    /// </summary>
    static string Paint(string part) =>
        Host.At("Scene/CarPos/Car1(Clone)/Body/BodyMesh/" + part).GetComponent<Renderer>().materials[0].name;

    /// <summary>
    /// Host.Menu comes first because it resets the save and runs first-launch setup. Values set
    /// afterwards override those defaults, and Reload starts the menu again with them in place. For
    /// example, Coin is set to 100 on first launch, overwritten with 500, and the reload then shows
    /// "500".
    /// </summary>
    static MenuManager MenuWith(params (string key, int value)[] prefs)
    {
        Host.Menu();
        foreach (var (key, value) in prefs) PlayerPrefs.SetInt(key, value);
        return Host.Reload();
    }

    // ---- Features ----

    [Fact]
    public void FirstLaunchSetsUpTheSave()
    {
        // A fresh install is expected to start with 100 coins and with car 1 and level 1 unlocked.
        Host.Menu();
        Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
        // Host.Text matches by name alone, so this reads the first scene object called "Text",
        // which is expected to be the coin counter.
        Assert.Equal("100", Host.Text("Text"));
        Assert.True(On("MainMenuCanvas"));
        Assert.False(On("SettingsCanvas") || On("Levels_1_10") || On("Levels_11_20") || On("Levels_21_25"));
        Assert.True(On("Scene/CarPos/Car1(Clone)"));
        Assert.False(On("MainMenuCanvas/Middle/Lock"));
    }

    [Fact]
    public void LaterLoadKeepsTheSave()
    {
        // The seeded values must survive the reload, so first-launch setup must not overwrite a
        // save that already exists.
        MenuWith(("Coin", 500), ("Level2", 1), ("Star1", 3), ("Car2", 1), ("Oil", 40));
        Assert.Equal(500, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("500", Txt("MainMenuCanvas/Coins/Text"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car2"));
        Assert.Equal("40/100", Txt("MainMenuCanvas/Oil/Status"));
        Assert.Equal(Color.white, Col("Levels_1_10/Panel/Level2"));
        // A stored star count of 3 maps to the sprite named "Hud/3star".
        Assert.Equal("Hud/3star", Host.At("Levels_1_10/Panel/Star1").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void PlayOpensLevelPagesThatPageForwardAndBack()
    {
        // Pages go forward from 1–10 to 11–20 to 21–25. Each back call reverses one step, and back
        // from the first page returns to the main menu. Level_21_30_Back is the back call for the
        // 21–25 page.
        MenuManager menu = Host.Menu();
        Host.Click("Play");
        Assert.True(On("Levels_1_10") && !On("MainMenuCanvas"));
        menu.Level_1_10_Forward();
        Assert.True(On("Levels_11_20") && !On("Levels_1_10"));
        menu.Level_11_20_Forward();
        Assert.True(On("Levels_21_25") && !On("Levels_11_20"));
        menu.Level_21_30_Back();
        Assert.True(On("Levels_11_20") && !On("Levels_21_25"));
        menu.Level_11_20_Back();
        Assert.True(On("Levels_1_10") && !On("Levels_11_20"));
        menu.Level_1_10_Back();
        Assert.True(On("MainMenuCanvas") && !On("Levels_1_10"));
    }

    [Fact]
    public void LevelButtonsShowLockAndStars()
    {
        // Level 3 is unlocked while level 2 is not, so each button follows its own LevelN key
        // rather than the order of levels. Star2 is never set and is expected to show
        // "Hud/nostar".
        MenuWith(("Level3", 1), ("Level21", 1), ("Star1", 2), ("Star3", 1), ("Star21", 3));
        Assert.Equal(Color.white, Col("Levels_1_10/Panel/Level3"));
        Assert.Equal(Color.white, Col("Levels_1_10/Panel/Level3/Text"));
        Assert.Equal(Gray, Col("Levels_1_10/Panel/Level2"));
        Assert.Equal(Gray, Col("Levels_1_10/Panel/Level2/Text"));
        Assert.Equal(Color.white, Col("Levels_21_25/Panel/Level21"));
        Assert.Equal(Gray, Col("Levels_21_25/Panel/Level25/Text"));
        string Star(string page, int n) => Host.At(page + "/Panel/Star" + n).GetComponent<Image>().sprite.name;
        Assert.Equal("Hud/2star", Star("Levels_1_10", 1));
        Assert.Equal("Hud/1star", Star("Levels_1_10", 3));
        Assert.Equal("Hud/nostar", Star("Levels_1_10", 2));
        Assert.Equal("Hud/3star", Star("Levels_21_25", 21));
    }

    [Fact]
    public void SelectUnlockedLevelOpensTheGame()
    {
        // SelectLevel stores the level in LevelToOpen and shows Loading. The Game scene is
        // expected between 0.4 and 0.6 seconds later.
        MenuManager menu = MenuWith(("Level4", 1));
        menu.SelectLevel(4);
        Assert.Equal(4, PlayerPrefs.GetInt("LevelToOpen"));
        Assert.True(On("Loading"));
        Player.RunSeconds(0.4f);
        Assert.Equal("Menu", Player.SceneName);
        Player.RunSeconds(0.2f);
        Assert.Equal("Game", Player.SceneName);
    }

    [Fact]
    public void BrowseCarsShowsLockChosenCarDamageSwatchAndPrice()
    {
        // Car 2 is not owned, so it shows the lock and ChosenCar stays at car 1. Its repair cost
        // is (100 − 40) × 3 = 180. The next step lands on car 3, which is owned, so car 3 becomes
        // ChosenCar. Two steps left return to car 1 and its white swatch.
        MenuManager menu = MenuWith(("Car3", 1), ("Car2Duration", 40));
        menu.RightCar();
        Assert.True(On("Scene/CarPos/Car2(Clone)") && !On("Scene/CarPos/Car1(Clone)"));
        Assert.True(On("MainMenuCanvas/Middle/Lock"));
        Assert.Equal(1, PlayerPrefs.GetInt("ChosenCar"));
        Assert.Equal("40/100", Txt("MainMenuCanvas/Damage/Status"));
        Assert.Equal(" + 180", Txt("MainMenuCanvas/Repair/Cost"));
        Assert.Equal(Color.black, Col("MainMenuCanvas/Middle/Color"));
        Assert.True(On("MainMenuCanvas/Middle/Buy") && !On("MainMenuCanvas/Middle/Acquired"));
        Assert.Equal("1000", Txt("MainMenuCanvas/Middle/Buy/Price"));
        menu.RightCar();
        Assert.False(On("MainMenuCanvas/Middle/Lock"));
        Assert.Equal(3, PlayerPrefs.GetInt("ChosenCar"));
        Assert.Equal(Color.blue, Col("MainMenuCanvas/Middle/Color"));
        Assert.True(On("MainMenuCanvas/Middle/Acquired") && !On("MainMenuCanvas/Middle/Buy"));
        menu.LeftCar();
        menu.LeftCar();
        Assert.True(On("Scene/CarPos/Car1(Clone)"));
        Assert.Equal(1, PlayerPrefs.GetInt("ChosenCar"));
        Assert.Equal(Color.white, Col("MainMenuCanvas/Middle/Color"));
    }

    [Fact]
    public void BuyCarWithItsPrice()
    {
        // Exactly 1000 coins is enough for car 2's price of 1000. The balance ends at 0 and car 2
        // becomes the chosen car.
        MenuManager menu = MenuWith(("Coin", 1000));
        menu.RightCar();
        menu.BuyCar();
        Assert.Equal(1, PlayerPrefs.GetInt("Car2"));
        Assert.Equal(2, PlayerPrefs.GetInt("ChosenCar"));
        Assert.Equal("0", Txt("MainMenuCanvas/Coins/Text"));
        Assert.False(On("MainMenuCanvas/Middle/Lock") || On("MainMenuCanvas/Middle/Buy"));
        Assert.True(On("MainMenuCanvas/Middle/Acquired"));
    }

    [Fact]
    public void PaintLeftAndRightChangesSwatchAndModel()
    {
        // Car 1 starts with texture 11. Stepping right to 12 is expected to change the swatch and
        // the material on several body parts.
        MenuManager menu = Host.Menu();
        Assert.Equal("CarMaterial/11", Paint("body"));
        menu.ChangeColorRight();
        Assert.Equal(12, PlayerPrefs.GetInt("Car1Texture"));
        Assert.Equal(Color.yellow, Col("MainMenuCanvas/Middle/Color"));
        Assert.Equal("CarMaterial/12", Paint("body"));
        Assert.Equal("CarMaterial/12", Paint("tailGate"));
        menu.ChangeColorLeft();
        Assert.Equal(11, PlayerPrefs.GetInt("Car1Texture"));
        Assert.Equal(Color.white, Col("MainMenuCanvas/Middle/Color"));
        Assert.Equal("CarMaterial/11", Paint("body"));
    }

    [Fact]
    public void OilRefillCostsThreeCoinsAPoint()
    {
        // The refill costs (100 − 60) × 3 = 120 coins, exactly the balance. Afterwards the cost
        // label reads " FULL" with a leading space, unlike the repair label checked later.
        MenuWith(("Oil", 60), ("Coin", 120));
        Assert.Equal(" + 120", Txt("MainMenuCanvas/Refill/Cost"));
        Host.Click("Refill");
        Assert.Equal(100, PlayerPrefs.GetInt("Oil"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("100/100", Txt("MainMenuCanvas/Oil/Status"));
        Assert.Equal(" FULL", Txt("MainMenuCanvas/Refill/Cost"));
        Assert.False(On("NegativeInfo"));
    }

    [Fact]
    public void RepairCostsThreeCoinsAPoint()
    {
        // The repair uses the same arithmetic, (100 − 60) × 3 = 120 coins, but its full label is
        // "FULL" without a space.
        MenuWith(("Car1Duration", 60), ("Coin", 120));
        Host.Click("Repair");
        Assert.Equal(100, PlayerPrefs.GetInt("Car1Duration"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("100/100", Txt("MainMenuCanvas/Damage/Status"));
        Assert.Equal("FULL", Txt("MainMenuCanvas/Repair/Cost"));
        Assert.False(On("NegativeInfo"));
    }

    [Fact]
    public void SettingsControlSchemeLeftAndRight()
    {
        // Only the ControlN object for the current scheme is expected to be active; the others
        // stay hidden.
        MenuManager menu = Host.Menu();
        Host.Click("Settings");
        Assert.True(On("SettingsCanvas") && !On("MainMenuCanvas"));
        const string c = "SettingsCanvas/SettingsPanel/Control/Control";
        Assert.True(On(c + 1) && !On(c + 2));
        menu.ControlRight();
        Assert.Equal(2, PlayerPrefs.GetInt("Control"));
        Assert.True(On(c + 2) && !On(c + 1) && !On(c + 3));
        menu.ControlLeft();
        Assert.True(On(c + 1) && !On(c + 2));
        menu.BackToMainMenu();
        Assert.True(On("MainMenuCanvas") && !On("SettingsCanvas"));
    }

    [Fact]
    public void ChosenControlSchemeSurvivesAMenuReload()
    {
        // The scheme is stored in PlayerPrefs under Control, and a reload is expected to show it
        // again in Settings.
        Host.Menu().ControlRight();
        Host.Reload();
        Assert.Equal(2, PlayerPrefs.GetInt("Control"));
        Host.Click("Settings");
        Assert.True(On("SettingsCanvas/SettingsPanel/Control/Control2"));
    }

    [Fact]
    public void WatchVideoAdAddsHundredCoins()
    {
        // The test runs one more frame before expecting the WatchVideo button to be active.
        Host.Menu();
        Player.RunFrames(1);
        Assert.True(On("MainMenuCanvas/WatchVideo"));
        Host.Click("WatchVideo");
        Assert.Equal(200, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("200", Txt("MainMenuCanvas/Coins/Text"));
    }

    [Fact]
    public void ExitQuits()
    {
        // ExitGameButton is expected to ask the player to quit.
        Host.Menu().ExitGameButton();
        Assert.True(Player.QuitRequested);
    }

    [Fact]
    public void KeyASetsFifteenThousandCoins()
    {
        // Pressing A during a frame sets the balance to 15000; it does not add to it.
        Host.Menu();
        Input.Press(KeyCode.A);
        Player.RunFrames(1);
        Assert.Equal(15000, PlayerPrefs.GetInt("Coin"));
        Assert.Equal("15000", Txt("MainMenuCanvas/Coins/Text"));
    }

    [Fact]
    public void InterstitialIsPreloaded()
    {
        // The flag is cleared first, so only loading the menu can make it true again.
        GameManager.InterIsReady = false;
        Host.Menu();
        Assert.True(GameManager.InterIsReady);
    }

    [Fact]
    public void MessagePopupClosesAfterThreeSeconds()
    {
        // On a fresh install the refill is refused and the popup opens. It must still be showing
        // at 2.9 seconds and be gone by 3.1 seconds.
        Host.Menu();
        Host.Click("Refill");
        Assert.True(On("NegativeInfo"));
        Player.RunSeconds(2.9f);
        Assert.True(On("NegativeInfo"));
        Player.RunSeconds(0.2f);
        Assert.False(On("NegativeInfo"));
    }

    // ---- Rules ----

    [Theory]
    [InlineData("Refill", "Oil", 60, 119)]
    [InlineData("Refill", "Oil", 100, 1000)]
    [InlineData("Repair", "Car1Duration", 60, 119)]
    [InlineData("Repair", "Car1Duration", 100, 1000)]
    public void RefillAndRepairRefuseWhenFullOrShortOfCoins(string button, string key, int level, int coins)
    {
        // 119 coins is one short of the 120 cost. At level 100 the action is refused even with
        // 1000 coins. Neither coins nor the level may change, and the message depends on whether
        // the level is full.
        MenuWith((key, level), ("Coin", coins));
        Host.Click(button);
        Assert.Equal(coins, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(level, PlayerPrefs.GetInt(key));
        Assert.True(On("NegativeInfo"));
        Assert.Equal(level == 100 ? "IT IS ALREADY FULL!" : NoCoin, Message);
    }

    [Fact]
    public void CarIsRefusedShortOfItsPrice()
    {
        // 999 coins is one short of car 2's price, so ownership, balance and ChosenCar all stay as
        // they were.
        MenuManager menu = MenuWith(("Coin", 999));
        menu.RightCar();
        menu.BuyCar();
        Assert.Equal(0, PlayerPrefs.GetInt("Car2"));
        Assert.Equal(999, PlayerPrefs.GetInt("Coin"));
        Assert.Equal(1, PlayerPrefs.GetInt("ChosenCar"));
        Assert.Equal(NoCoin, Message);
    }

    [Theory]
    [InlineData("Level2", 0, 2, "YOU HAVE NOT UNLOCKED THIS LEVEL YET! ")]
    [InlineData("Oil", 5, 1, "YOU DON'T HAVE ENOUGH OIL!")]
    [InlineData("Car2Duration", 5, 1, "YOU MUST REPAIR YOUR CAR!")]
    public void SelectLevelRefusesLockedLevelNoOilOrDamagedChosenCar(string key, int value, int level, string message)
    {
        // Car 2 is owned and shown, so it is the chosen car; car 1 stays undamaged.
        MenuManager menu = MenuWith((key, value), ("Car2", 1), ("CarToShow", 2));
        // After a refusal, LevelToOpen stays 0 and no Loading screen appears. The scene is still
        // Menu after 0.6 seconds, longer than the load delay an accepted level takes.
        menu.SelectLevel(level);
        Assert.True(On("NegativeInfo"));
        Assert.Equal(message, Message);
        Assert.Equal(0, PlayerPrefs.GetInt("LevelToOpen"));
        Assert.False(On("Loading"));
        Player.RunSeconds(0.6f);
        Assert.Equal("Menu", Player.SceneName);
    }

    [Theory]
    [InlineData("ChangeColorRight", "Car1Texture", 12, 0)]
    [InlineData("ChangeColorLeft", "Car1Texture", 0, 12)]
    [InlineData("RightCar", "CarToShow", 5, 1)]
    [InlineData("LeftCar", "CarToShow", 1, 5)]
    [InlineData("ControlRight", "Control", 6, 1)]
    [InlineData("ControlLeft", "Control", 1, 6)]
    public void ChoicesWrapAround(string method, string key, int from, int to)
    {
        // The key is set after Host.Menu, and there is no reload, so the method must read the
        // value when it is called. Textures wrap between 0 and 12, cars between 1 and 5, and
        // schemes between 1 and 6. For example, ChangeColorRight moves texture 12 to 0.
        MenuManager menu = Host.Menu();
        PlayerPrefs.SetInt(key, from);
        // GetMethod with just a name finds only public methods, so each method named in the data
        // must be public.
        typeof(MenuManager).GetMethod(method).Invoke(menu, null);
        Assert.Equal(to, PlayerPrefs.GetInt(key));
    }

    [Theory]
    [InlineData("Level11", "Levels_11_20")]
    [InlineData("Level21", "Levels_21_25")]
    public void PlayOpensThePageForTheProgress(string unlocked, string page)
    {
        // Play is expected to open the page that holds the unlocked level rather than the first
        // page.
        MenuWith((unlocked, 1));
        Host.Click("Play");
        Assert.True(On(page));
        Assert.False(On("Levels_1_10") || On("MainMenuCanvas"));
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void RewardOnlyForAFinishedVideo(ShowResult result)
    {
        Host.Menu();
        UnityAdsOnLoad ads = Object.FindObjectOfType<UnityAdsOnLoad>();
        // HandleShowResult is a non-public instance method, so it is reached through reflection. A
        // skipped or failed video must leave the balance at the starting 100.
        typeof(UnityAdsOnLoad).GetMethod("HandleShowResult", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ads, new object[] { result });
        Assert.Equal(100, PlayerPrefs.GetInt("Coin"));
    }
}
