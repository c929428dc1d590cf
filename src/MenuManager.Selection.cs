/*
 * Runs the rest of the menu's buttons: browsing cars and colours, level pages, level launch and
 * the control scheme, all kept in PlayerPrefs keys. Browsing writes CarToShow or Car{n}Texture
 * first and then calls the display refreshers, each of which reads the key back, so the write must
 * come before them. SelectLevel is gated by CheckIfCanOpen on oil and the chosen car's wear, then
 * stores LevelToOpen and loads the Game scene half a second later. Page buttons only set menuState
 * and hand over to CheckMenuState.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MenuManager : MonoBehaviour {

    /// <summary>
    /// Paints carColorImage from the on-show car's texture index with one table for every car: 0
    /// black, 1 blue, 2 green, 3 light green, 4 light metallic, 5 grey, 6 mint, 7 orange, 8 pink, 9
    /// purple, 10 red, 11 white, 12 yellow. An index outside 0 to 12, or a CarToShow outside 1 to
    /// 5, leaves the swatch as it was.
    /// </summary>
    void UpdateColorSprites()
    {
        // The six custom colours are assigned here on each call, before the table reads them.
        lightGreen = new Color32(135, 255, 146, 255);
        lightMetallic = new Color32(211, 211, 211, 255);
        mint = new Color32(17, 255, 225, 255);
        orange = new Color32(255, 121, 0, 255);
        pink = new Color32(248, 7, 72, 255);
        purple = new Color32(117, 51, 255, 255);

        // The table order matches the 0 to 12 cycle the colour buttons step through, so changing
        // one means changing both.
        switch (PlayerPrefs.GetInt("CarToShow"))
        {
            case 1:
                switch (PlayerPrefs.GetInt("Car1Texture"))
                {
                    case 0:
                        carColorImage.color = Color.black;
                        break;
                    case 1:
                        carColorImage.color = Color.blue;
                        break;
                    case 2:
                        carColorImage.color = Color.green;
                        break;
                    case 3:
                        carColorImage.color = lightGreen;
                        break;
                    case 4:
                        carColorImage.color = lightMetallic;
                        break;
                    case 5:
                        carColorImage.color = Color.grey;
                        break;
                    case 6:
                        carColorImage.color = mint;
                        break;
                    case 7:
                        carColorImage.color = orange;
                        break;
                    case 8:
                        carColorImage.color = pink;
                        break;
                    case 9:
                        carColorImage.color = purple;
                        break;
                    case 10:
                        carColorImage.color = Color.red;
                        break;
                    case 11:
                        carColorImage.color = Color.white;
                        break;
                    case 12:
                        carColorImage.color = Color.yellow;
                        break;
                    default:
                        break;
                }
                break;
            // Cars 2 to 5 repeat the table with their own Car{n}Texture key.
            case 2:
                switch (PlayerPrefs.GetInt("Car2Texture"))
                {
                    case 0:
                        carColorImage.color = Color.black;
                        break;
                    case 1:
                        carColorImage.color = Color.blue;
                        break;
                    case 2:
                        carColorImage.color = Color.green;
                        break;
                    case 3:
                        carColorImage.color = lightGreen;
                        break;
                    case 4:
                        carColorImage.color = lightMetallic;
                        break;
                    case 5:
                        carColorImage.color = Color.grey;
                        break;
                    case 6:
                        carColorImage.color = mint;
                        break;
                    case 7:
                        carColorImage.color = orange;
                        break;
                    case 8:
                        carColorImage.color = pink;
                        break;
                    case 9:
                        carColorImage.color = purple;
                        break;
                    case 10:
                        carColorImage.color = Color.red;
                        break;
                    case 11:
                        carColorImage.color = Color.white;
                        break;
                    case 12:
                        carColorImage.color = Color.yellow;
                        break;
                    default:
                        break;
                }
                break;
            case 3:
                switch (PlayerPrefs.GetInt("Car3Texture"))
                {
                    case 0:
                        carColorImage.color = Color.black;
                        break;
                    case 1:
                        carColorImage.color = Color.blue;
                        break;
                    case 2:
                        carColorImage.color = Color.green;
                        break;
                    case 3:
                        carColorImage.color = lightGreen;
                        break;
                    case 4:
                        carColorImage.color = lightMetallic;
                        break;
                    case 5:
                        carColorImage.color = Color.grey;
                        break;
                    case 6:
                        carColorImage.color = mint;
                        break;
                    case 7:
                        carColorImage.color = orange;
                        break;
                    case 8:
                        carColorImage.color = pink;
                        break;
                    case 9:
                        carColorImage.color = purple;
                        break;
                    case 10:
                        carColorImage.color = Color.red;
                        break;
                    case 11:
                        carColorImage.color = Color.white;
                        break;
                    case 12:
                        carColorImage.color = Color.yellow;
                        break;
                    default:
                        break;
                }
                break;
            case 4:
                switch (PlayerPrefs.GetInt("Car4Texture"))
                {
                    case 0:
                        carColorImage.color = Color.black;
                        break;
                    case 1:
                        carColorImage.color = Color.blue;
                        break;
                    case 2:
                        carColorImage.color = Color.green;
                        break;
                    case 3:
                        carColorImage.color = lightGreen;
                        break;
                    case 4:
                        carColorImage.color = lightMetallic;
                        break;
                    case 5:
                        carColorImage.color = Color.grey;
                        break;
                    case 6:
                        carColorImage.color = mint;
                        break;
                    case 7:
                        carColorImage.color = orange;
                        break;
                    case 8:
                        carColorImage.color = pink;
                        break;
                    case 9:
                        carColorImage.color = purple;
                        break;
                    case 10:
                        carColorImage.color = Color.red;
                        break;
                    case 11:
                        carColorImage.color = Color.white;
                        break;
                    case 12:
                        carColorImage.color = Color.yellow;
                        break;
                    default:
                        break;
                }
                break;
            case 5:
                switch (PlayerPrefs.GetInt("Car5Texture"))
                {
                    case 0:
                        carColorImage.color = Color.black;
                        break;
                    case 1:
                        carColorImage.color = Color.blue;
                        break;
                    case 2:
                        carColorImage.color = Color.green;
                        break;
                    case 3:
                        carColorImage.color = lightGreen;
                        break;
                    case 4:
                        carColorImage.color = lightMetallic;
                        break;
                    case 5:
                        carColorImage.color = Color.grey;
                        break;
                    case 6:
                        carColorImage.color = mint;
                        break;
                    case 7:
                        carColorImage.color = orange;
                        break;
                    case 8:
                        carColorImage.color = pink;
                        break;
                    case 9:
                        carColorImage.color = purple;
                        break;
                    case 10:
                        carColorImage.color = Color.red;
                        break;
                    case 11:
                        carColorImage.color = Color.white;
                        break;
                    case 12:
                        carColorImage.color = Color.yellow;
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }
    }

	/// <summary>
	/// Mirror of ChangeColorLeft: steps the index up with 12 wrapping to 0 (11 becomes 12, then 0),
	/// and leaves values outside 0 to 12 unchanged.
	/// </summary>
	public void ChangeColorRight()
	{
        PlayClick();

		switch (PlayerPrefs.GetInt("CarToShow"))
		{
			case 1:
			switch (PlayerPrefs.GetInt("Car1Texture"))
			{
				case 0:
				PlayerPrefs.SetInt("Car1Texture", 1);
				break;
				case 1:
				PlayerPrefs.SetInt("Car1Texture", 2);
				break;
				case 2:
				PlayerPrefs.SetInt("Car1Texture", 3);
				break;
				case 3:
				PlayerPrefs.SetInt("Car1Texture", 4);
				break;
				case 4:
				PlayerPrefs.SetInt("Car1Texture", 5);
				break;
				case 5:
				PlayerPrefs.SetInt("Car1Texture", 6);
				break;
				case 6:
				PlayerPrefs.SetInt("Car1Texture", 7);
				break;
				case 7:
				PlayerPrefs.SetInt("Car1Texture", 8);
				break;
				case 8:
				PlayerPrefs.SetInt("Car1Texture", 9);
				break;
				case 9:
				PlayerPrefs.SetInt("Car1Texture", 10);
				break;
				case 10:
				PlayerPrefs.SetInt("Car1Texture", 11);
				break;
				case 11:
				PlayerPrefs.SetInt("Car1Texture", 12);
				break;
				case 12:
				PlayerPrefs.SetInt("Car1Texture", 0);
				break;
				default:
				break;
			}
			Debug.Log("Car1Texture: " + PlayerPrefs.GetInt("Car1Texture"));
			break;
			// Same cycle for cars 2 to 5, each on its own key.
			case 2:
			switch (PlayerPrefs.GetInt("Car2Texture"))
			{
				case 0:
				PlayerPrefs.SetInt("Car2Texture", 1);
				break;
				case 1:
				PlayerPrefs.SetInt("Car2Texture", 2);
				break;
				case 2:
				PlayerPrefs.SetInt("Car2Texture", 3);
				break;
				case 3:
				PlayerPrefs.SetInt("Car2Texture", 4);
				break;
				case 4:
				PlayerPrefs.SetInt("Car2Texture", 5);
				break;
				case 5:
				PlayerPrefs.SetInt("Car2Texture", 6);
				break;
				case 6:
				PlayerPrefs.SetInt("Car2Texture", 7);
				break;
				case 7:
				PlayerPrefs.SetInt("Car2Texture", 8);
				break;
				case 8:
				PlayerPrefs.SetInt("Car2Texture", 9);
				break;
				case 9:
				PlayerPrefs.SetInt("Car2Texture", 10);
				break;
				case 10:
				PlayerPrefs.SetInt("Car2Texture", 11);
				break;
				case 11:
				PlayerPrefs.SetInt("Car2Texture", 12);
				break;
				case 12:
				PlayerPrefs.SetInt("Car2Texture", 0);
				break;
				default:
				break;
			}
			Debug.Log("Car2Texture: " + PlayerPrefs.GetInt("Car2Texture"));
			break;
			case 3:
			switch (PlayerPrefs.GetInt("Car3Texture"))
			{
				case 0:
				PlayerPrefs.SetInt("Car3Texture", 1);
				break;
				case 1:
				PlayerPrefs.SetInt("Car3Texture", 2);
				break;
				case 2:
				PlayerPrefs.SetInt("Car3Texture", 3);
				break;
				case 3:
				PlayerPrefs.SetInt("Car3Texture", 4);
				break;
				case 4:
				PlayerPrefs.SetInt("Car3Texture", 5);
				break;
				case 5:
				PlayerPrefs.SetInt("Car3Texture", 6);
				break;
				case 6:
				PlayerPrefs.SetInt("Car3Texture", 7);
				break;
				case 7:
				PlayerPrefs.SetInt("Car3Texture", 8);
				break;
				case 8:
				PlayerPrefs.SetInt("Car3Texture", 9);
				break;
				case 9:
				PlayerPrefs.SetInt("Car3Texture", 10);
				break;
				case 10:
				PlayerPrefs.SetInt("Car3Texture", 11);
				break;
				case 11:
				PlayerPrefs.SetInt("Car3Texture", 12);
				break;
				case 12:
				PlayerPrefs.SetInt("Car3Texture", 0);
				break;
				default:
				break;
			}
			Debug.Log("Car3Texture: " + PlayerPrefs.GetInt("Car3Texture"));
			break;
			case 4:
			switch (PlayerPrefs.GetInt("Car4Texture"))
			{
				case 0:
				PlayerPrefs.SetInt("Car4Texture", 1);
				break;
				case 1:
				PlayerPrefs.SetInt("Car4Texture", 2);
				break;
				case 2:
				PlayerPrefs.SetInt("Car4Texture", 3);
				break;
				case 3:
				PlayerPrefs.SetInt("Car4Texture", 4);
				break;
				case 4:
				PlayerPrefs.SetInt("Car4Texture", 5);
				break;
				case 5:
				PlayerPrefs.SetInt("Car4Texture", 6);
				break;
				case 6:
				PlayerPrefs.SetInt("Car4Texture", 7);
				break;
				case 7:
				PlayerPrefs.SetInt("Car4Texture", 8);
				break;
				case 8:
				PlayerPrefs.SetInt("Car4Texture", 9);
				break;
				case 9:
				PlayerPrefs.SetInt("Car4Texture", 10);
				break;
				case 10:
				PlayerPrefs.SetInt("Car4Texture", 11);
				break;
				case 11:
				PlayerPrefs.SetInt("Car4Texture", 12);
				break;
				case 12:
				PlayerPrefs.SetInt("Car4Texture", 0);
				break;
				default:
				break;
			}
			Debug.Log("Car4Texture: " + PlayerPrefs.GetInt("Car4Texture"));
			break;
			case 5:
			switch (PlayerPrefs.GetInt("Car5Texture"))
			{
				case 0:
				PlayerPrefs.SetInt("Car5Texture", 1);
				break;
				case 1:
				PlayerPrefs.SetInt("Car5Texture", 2);
				break;
				case 2:
				PlayerPrefs.SetInt("Car5Texture", 3);
				break;
				case 3:
				PlayerPrefs.SetInt("Car5Texture", 4);
				break;
				case 4:
				PlayerPrefs.SetInt("Car5Texture", 5);
				break;
				case 5:
				PlayerPrefs.SetInt("Car5Texture", 6);
				break;
				case 6:
				PlayerPrefs.SetInt("Car5Texture", 7);
				break;
				case 7:
				PlayerPrefs.SetInt("Car5Texture", 8);
				break;
				case 8:
				PlayerPrefs.SetInt("Car5Texture", 9);
				break;
				case 9:
				PlayerPrefs.SetInt("Car5Texture", 10);
				break;
				case 10:
				PlayerPrefs.SetInt("Car5Texture", 11);
				break;
				case 11:
				PlayerPrefs.SetInt("Car5Texture", 12);
				break;
				case 12:
				PlayerPrefs.SetInt("Car5Texture", 0);
				break;
				default:
				break;
			}
			Debug.Log("Car5Texture: " + PlayerPrefs.GetInt("Car5Texture"));
			break;
			default:
			break;
		}
		// Both refreshers run even when the index was out of range and nothing changed.
		UpdateCarTexture();
        UpdateColorSprites();
		Debug.Log("Change Color Right Pressed");
	}

	/// <summary>
	/// Steps CarToShow down through 1 to 5, wrapping 1 to 5; any other value, such as the 0 GetInt
	/// returns for an unset key, restarts at 1.
	/// </summary>
	public void LeftCar()
	{
        PlayClick();

		switch (PlayerPrefs.GetInt("CarToShow"))
		{
			case 1:
				PlayerPrefs.SetInt("CarToShow", 5);
				break;
			case 2:
				PlayerPrefs.SetInt("CarToShow", 1);
				break;
			case 3:
				PlayerPrefs.SetInt("CarToShow", 2);
				break;
			case 4:
				PlayerPrefs.SetInt("CarToShow", 3);
				break;
			case 5:
				PlayerPrefs.SetInt("CarToShow", 4);
				break;
			default:
			PlayerPrefs.SetInt("CarToShow", 1);
				break;
		}
		// The pref is written before these calls because each reads CarToShow back;
		// VisibleCarToShow comes first since it may also set ChosenCar.
		VisibleCarToShow();
		UpdateCarTexture();
        UpdateDamageBar();
        UpdateColorSprites();
        UpdateAcquiredAndBuy();
		Debug.Log("Change Car Left Pressed");
	}

    /// <summary>
    /// Shows the on-show car's wear as UpdateOilSprites shows oil: serviceText gives the repair
    /// price, e.g. Car2Duration 95 gives " + 15", or "FULL" at 100 or more; damageStatus gives the
    /// value out of 100, red on translucent white below 10. A CarToShow outside 1 to 5 changes
    /// nothing.
    /// </summary>
    void UpdateDamageBar()
    {
        switch (PlayerPrefs.GetInt("CarToShow"))
        {
            case 1:
                if (PlayerPrefs.GetInt("Car1Duration") < 100)
                {
                    serviceText.text = " + " + ((100 - PlayerPrefs.GetInt("Car1Duration")) * 3);
                }
                else
                {
                    serviceText.text = "FULL";
                }
                damageStatus.text = PlayerPrefs.GetInt("Car1Duration") + "/100";
                if (PlayerPrefs.GetInt("Car1Duration") < 10)
                {
                    damageStatusImage.color = new Color32(255, 255, 255, 132);
                    damageStatus.color = Color.red;
                }
                else
                {
                    damageStatusImage.color = new Color32(0, 0, 0, 255);
                    damageStatus.color = Color.white;
                }
                break;
            // Cases 2 to 5 repeat case 1 with their own Duration key.
            case 2:
                if (PlayerPrefs.GetInt("Car2Duration") < 100)
                {
                    serviceText.text = " + " + ((100 - PlayerPrefs.GetInt("Car2Duration")) * 3);
                }
                else
                {
                    serviceText.text = "FULL";
                }
                damageStatus.text = PlayerPrefs.GetInt("Car2Duration") + "/100";
                if (PlayerPrefs.GetInt("Car2Duration") < 10)
                {
                    damageStatusImage.color = new Color32(255, 255, 255, 132);
                    damageStatus.color = Color.red;
                }
                else
                {
                    damageStatusImage.color = new Color32(0, 0, 0, 255);
                    damageStatus.color = Color.white;
                }
                break;
            case 3:
                if (PlayerPrefs.GetInt("Car3Duration") < 100)
                {
                    serviceText.text = " + " + ((100 - PlayerPrefs.GetInt("Car3Duration")) * 3);
                }
                else
                {
                    serviceText.text = "FULL";
                }
                damageStatus.text = PlayerPrefs.GetInt("Car3Duration") + "/100";
                if (PlayerPrefs.GetInt("Car3Duration") < 10)
                {
                    damageStatusImage.color = new Color32(255, 255, 255, 132);
                    damageStatus.color = Color.red;
                }
                else
                {
                    damageStatusImage.color = new Color32(0, 0, 0, 255);
                    damageStatus.color = Color.white;
                }
                break;
            case 4:
                if (PlayerPrefs.GetInt("Car4Duration") < 100)
                {
                    serviceText.text = " + " + ((100 - PlayerPrefs.GetInt("Car4Duration")) * 3);
                }
                else
                {
                    serviceText.text = "FULL";
                }
                damageStatus.text = PlayerPrefs.GetInt("Car4Duration") + "/100";
                if (PlayerPrefs.GetInt("Car4Duration") < 10)
                {
                    damageStatusImage.color = new Color32(255, 255, 255, 132);
                    damageStatus.color = Color.red;
                }
                else
                {
                    damageStatusImage.color = new Color32(0, 0, 0, 255);
                    damageStatus.color = Color.white;
                }
                break;
            case 5:
                if (PlayerPrefs.GetInt("Car5Duration") < 100)
                {
                    serviceText.text = " + " + ((100 - PlayerPrefs.GetInt("Car5Duration")) * 3);
                }
                else
                {
                    serviceText.text = "FULL";
                }
                damageStatus.text = PlayerPrefs.GetInt("Car5Duration") + "/100";
                if (PlayerPrefs.GetInt("Car5Duration") < 10)
                {
                    damageStatusImage.color = new Color32(255, 255, 255, 132);
                    damageStatus.color = Color.red;
                }
                else
                {
                    damageStatusImage.color = new Color32(0, 0, 0, 255);
                    damageStatus.color = Color.white;
                }
                break;
            default:
                break;
        }
    }

	/// <summary>
	/// Steps CarToShow up with 5 wrapping to 1; an out-of-range value restarts at 1, as in LeftCar.
	/// </summary>
	public void RightCar()
	{
        PlayClick();

		switch (PlayerPrefs.GetInt("CarToShow"))
		{
			case 1:
				PlayerPrefs.SetInt("CarToShow", 2);
				break;
			case 2:
				PlayerPrefs.SetInt("CarToShow", 3);
				break;
			case 3:
				PlayerPrefs.SetInt("CarToShow", 4);
				break;
			case 4:
				PlayerPrefs.SetInt("CarToShow", 5);
				break;
			case 5:
				PlayerPrefs.SetInt("CarToShow", 1);
				break;
		default:
			PlayerPrefs.SetInt("CarToShow", 1);
			break;
		}
		VisibleCarToShow();
		UpdateCarTexture();
        UpdateDamageBar();
        UpdateColorSprites();
        UpdateAcquiredAndBuy();
		Debug.Log("Change Car Right Pressed");
	}

	public void SettingsButton()
	{
        PlayClick();
		
		menuState = MenuManager.MenuStates.Settings;
		CheckMenuState();
		Debug.Log("Settings Button Pressed");
	}

	/// <summary>
	/// Opens the highest page whose first level is unlocked.
	/// </summary>
	public void PlayButton()
	{
        PlayClick();

        // Level21 is tested first: with Level21 and Level11 both 1 the 21 to 25 page opens; with
        // only Level11 the 11 to 20 page; otherwise 1 to 10.
        if (PlayerPrefs.GetInt("Level21") == 1)
        {
            menuState = MenuManager.MenuStates.Level_21_25;
        }
        else if (PlayerPrefs.GetInt("Level11") == 1)
        {
            menuState = MenuManager.MenuStates.Level_11_20;
        }
        else
        {
            menuState = MenuManager.MenuStates.Level_1_10;
        }
		CheckMenuState();
		Debug.Log("Play Button Pressed");
	}

    /// <summary>
    /// The oil and wear check comes before the click, so a blocked launch plays only the negative
    /// sound.
    /// </summary>
    public void SelectLevel(int levelID)
    {
        if(!CheckIfCanOpen())
        {
            return;
        }
        PlayClick();

        // A level counts as unlocked only when its Level{n} key is exactly 1.
        if (PlayerPrefs.GetInt("Level" + levelID) == 1)
        {
            loadingScreen.SetActive(true);
            Debug.Log("OpenLevel");

            
            // LevelToOpen is stored before the scene load is scheduled.
            PlayerPrefs.SetInt("LevelToOpen", levelID);
            GoogleAnalytics.Client.SendEventHit("Level", levelID+"", string.Empty, 0);
            // OpenGame is found by name and runs 0.5 s later, leaving the loading screen up in
            // between.
            Invoke("OpenGame", 0.5f);

        }
        else
        {
            Debug.Log("DontOpenLevel");
            ShowNegativeInfo("YOU HAVE NOT UNLOCKED THIS LEVEL YET! ", "level");
            PlayNegative();
        }
        Debug.Log("Select Level " + levelID + " Pressed");
    }

    void OpenGame()
    {
        Application.LoadLevel("Game");
    }

    /// <summary>
    /// Refuses a launch when Oil is 5 or less, or when the ChosenCar's Car{n}Duration is 5 or less;
    /// e.g. Oil 6 with car 2 chosen at duration 5 is refused with the repair message. Each refusal
    /// shows its panel and plays the negative sound before returning false.
    /// </summary>
    bool CheckIfCanOpen()
    {
        // Oil is tested first, so with both oil and wear too low only the oil message appears.
        if (PlayerPrefs.GetInt("Oil") <= 5)
        {
            ShowNegativeInfo("YOU DON'T HAVE ENOUGH OIL!", "oil");
            PlayNegative();
            return false;
        }

        // A ChosenCar outside 1 to 5, including the 0 GetInt gives when the key was never set, is
        // refused with the repair message.
        switch (PlayerPrefs.GetInt("ChosenCar"))
        {
            case 1:
                if (PlayerPrefs.GetInt("Car1Duration") <= 5)
                {
                    ShowNegativeInfo("YOU MUST REPAIR YOUR CAR!", "damage");
                    PlayNegative();
                    return false;
                }
                else
                {
                    return true;
                }
            case 2:
                if (PlayerPrefs.GetInt("Car2Duration") <= 5)
                {
                    ShowNegativeInfo("YOU MUST REPAIR YOUR CAR!", "damage");
                    PlayNegative();
                    return false;
                }
                else
                {
                    return true;
                }
            case 3:
                if (PlayerPrefs.GetInt("Car3Duration") <= 5)
                {
                    ShowNegativeInfo("YOU MUST REPAIR YOUR CAR!", "damage");
                    PlayNegative();
                    return false;
                }
                else
                {
                    return true;
                }
            case 4:
                if (PlayerPrefs.GetInt("Car4Duration") <= 5)
                {
                    ShowNegativeInfo("YOU MUST REPAIR YOUR CAR!", "damage");
                    PlayNegative();
                    return false;
                }
                else
                {
                    return true;
                }
            case 5:
                if (PlayerPrefs.GetInt("Car5Duration") <= 5)
                {
                    ShowNegativeInfo("YOU MUST REPAIR YOUR CAR!", "damage");
                    PlayNegative();
                    return false;
                }
                else
                {
                    return true;
                }
            default:
                ShowNegativeInfo("YOU MUST REPAIR YOUR CAR!", "damage");
                PlayNegative();
                return false;
        }
    }

    /// <summary>
    /// Reports the click and asks unityAdScript to show a rewarded ad; the coin label is refreshed
    /// as soon as that call returns.
    /// </summary>
    public void WatchVideoButton()
    {
        PlayClick();

        GoogleAnalytics.Client.SendEventHit("UnityAds", "WatchClick", string.Empty, 0);
        unityAdScript.ShowUnityRewardAd();
        UpdateCoinText();
        Debug.Log("Watch Video Button Pressed");
    }

	/// <summary>
	/// The page buttons link the main menu and the level pages 1 to 10, 11 to 20 and 21 to 25 in
	/// that order; each only plays a click, sets menuState and calls CheckMenuState.
	/// </summary>
	public void Level_1_10_Back()
	{
        PlayClick();
		
		menuState = MenuManager.MenuStates.MainMenu;
		CheckMenuState();
		Debug.Log("Level 1-10 Back Pressed");
	}

	public void Level_1_10_Forward()
	{
        PlayClick();

        menuState = MenuManager.MenuStates.Level_11_20;
		CheckMenuState();
		Debug.Log("Level 1-10 Forward Pressed");
	}

	public void Level_11_20_Back()
	{
        PlayClick();
		
		menuState = MenuManager.MenuStates.Level_1_10;
		CheckMenuState();
		Debug.Log("Level 11-20 Back Pressed");
	}

	public void Level_11_20_Forward()
	{
        PlayClick();

        menuState = MenuManager.MenuStates.Level_21_25;
		CheckMenuState();
		Debug.Log("Level 11-20 Forward Pressed");
	}

    /// <summary>
    /// Goes back from the 21 to 25 page to the 11 to 20 page.
    /// </summary>
    public void Level_21_30_Back()
    {
        PlayClick();

        menuState = MenuManager.MenuStates.Level_11_20;
        CheckMenuState();
        Debug.Log("Level 21-30 Back Pressed");
    }

	/// <summary>
	/// Cycles Control through 1 to 6 with 6 wrapping to 1; any other value, such as 0 from an unset
	/// key, is left as it is while UpdateControlSection still runs.
	/// </summary>
	public void ControlRight()
	{
        PlayClick();

		switch (PlayerPrefs.GetInt("Control"))
		{
			case 1:
				PlayerPrefs.SetInt("Control", 2);
				break;
			case 2:
				PlayerPrefs.SetInt("Control", 3);
				break;
			case 3:
				PlayerPrefs.SetInt("Control", 4);
				break;
			case 4:
				PlayerPrefs.SetInt("Control", 5);
				break;
			case 5:
				PlayerPrefs.SetInt("Control", 6);
				break;            
			case 6:
				PlayerPrefs.SetInt("Control", 1);
				break;
			default:
				break;
		}
		UpdateControlSection();
		Debug.Log("Control Right Pressed");
	}

	/// <summary>
	/// Reverse of ControlRight: 1 wraps to 6, and a value outside 1 to 6 stays unchanged.
	/// </summary>
	public void ControlLeft()
	{
        PlayClick();

        switch (PlayerPrefs.GetInt("Control"))
        {
            case 1:
                PlayerPrefs.SetInt("Control", 6);
                break;
            case 2:
                PlayerPrefs.SetInt("Control", 1);
                break;
            case 3:
                PlayerPrefs.SetInt("Control", 2);
                break;
            case 4:
                PlayerPrefs.SetInt("Control", 3);
                break;
            case 5:
                PlayerPrefs.SetInt("Control", 4);
                break;            
            case 6:
                PlayerPrefs.SetInt("Control", 5);
                break;
            default:
                break;
        }
        UpdateControlSection();
        Debug.Log("Control Left Pressed");
	}
}
