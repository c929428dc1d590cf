/*
 * Three helpers on the partial MenuManager drive the menu from shared state. One shows the single
 * control-scheme object matching the saved "Control" preference. Another shows the single canvas
 * matching menuState. The third writes a complete default save to PlayerPrefs.
 * UpdateControlSection reads whatever InitInformation or other code last stored, so it should run
 * after the prefs are set. InitInformation overwrites every key unconditionally, so calling it on
 * an existing save resets all progress.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MenuManager : MonoBehaviour {

	/// <summary>
	/// One value per canvas that CheckMenuState toggles; the levels are split across three pages
	/// covering 1–10, 11–20 and 21–25.
	/// </summary>
	enum MenuStates
	{
		MainMenu,
		Settings,
		Level_1_10,
		Level_11_20,
		Level_21_25
	};

	/// <summary>
	/// Each case turns exactly one of the six control objects on and the other five off, so
	/// Control=3 leaves only control3 active. A value outside 1–6, including the 0 that GetInt
	/// returns for a missing key, matches no case and leaves every object in its current state.
	/// </summary>
	void UpdateControlSection()
	{
	
		switch(PlayerPrefs.GetInt("Control"))
		{
		
		case 1:
			
			control1.SetActive(true);
			control2.SetActive(false);
			control3.SetActive(false);
			control4.SetActive(false);
			control5.SetActive(false);
			control6.SetActive(false);
			
			break;
			
			
		case 2:
			
			control1.SetActive(false);
			control2.SetActive(true);
			control3.SetActive(false);
			control4.SetActive(false);
			control5.SetActive(false);
			control6.SetActive(false);
			
	
			
			break;
			
		case 3:
			
			control1.SetActive(false);
			control2.SetActive(false);
			control3.SetActive(true);
			control4.SetActive(false);
			control5.SetActive(false);
			control6.SetActive(false);
			
		
			break;
			
		case 4:
			
			control1.SetActive(false);
			control2.SetActive(false);
			control3.SetActive(false);
			control4.SetActive(true);
			control5.SetActive(false);
			control6.SetActive(false);
		
			
			break;
			
		case 5:
			
			control1.SetActive(false);
			control2.SetActive(false);
			control3.SetActive(false);
			control4.SetActive(false);
			control5.SetActive(true);
			control6.SetActive(false);
		
			
			break;
			
		case 6:
			
			control1.SetActive(false);
			control2.SetActive(false);
			control3.SetActive(false);
			control4.SetActive(false);
			control5.SetActive(false);
			control6.SetActive(true);
		
			
			break;
			
		}

	}

	/// <summary>
	/// The if blocks are independent and the enum values are distinct, so at most one block runs,
	/// leaving one canvas active and four hidden. A cast value outside the enum changes nothing but
	/// is still logged.
	/// </summary>
	void CheckMenuState()
	{
		if(menuState == MenuStates.MainMenu)
		{
			mainMenuCanvas.SetActive(true);
			settingsCanvas.SetActive(false);
			level_1_10_Canvas.SetActive(false);
			level_11_20_Canvas.SetActive(false);
			level_21_25_Canvas.SetActive(false);
		}

		if(menuState == MenuStates.Level_11_20)
		{
			mainMenuCanvas.SetActive(false);
			settingsCanvas.SetActive(false);
			level_1_10_Canvas.SetActive(false);
			level_11_20_Canvas.SetActive(true);
			level_21_25_Canvas.SetActive(false);
		}

		if(menuState == MenuStates.Level_21_25)
		{
			mainMenuCanvas.SetActive(false);
			settingsCanvas.SetActive(false);
			level_1_10_Canvas.SetActive(false);
			level_11_20_Canvas.SetActive(false);
			level_21_25_Canvas.SetActive(true);
		}

		if(menuState == MenuStates.Level_1_10)
		{
			mainMenuCanvas.SetActive(false);
			settingsCanvas.SetActive(false);
			level_1_10_Canvas.SetActive(true);
			level_11_20_Canvas.SetActive(false);
			level_21_25_Canvas.SetActive(false);
		}

		if(menuState == MenuStates.Settings)
		{
			mainMenuCanvas.SetActive(false);
			settingsCanvas.SetActive(true);
			level_1_10_Canvas.SetActive(false);
			level_11_20_Canvas.SetActive(false);
			level_21_25_Canvas.SetActive(false);
		}



		Debug.Log("Menu State Checked: " + menuState);
	}

	/// <summary>
	/// Sets up the starting save. Only Car1 and Level1 are unlocked, every star count is zero, the
	/// player has 100 coins and 100 oil, and each car's duration is 100.
	/// </summary>
	void InitInformation()
	{
		PlayerPrefs.SetInt("Car1", 1);
		PlayerPrefs.SetInt("Car2", 0);
		PlayerPrefs.SetInt("Car3", 0);
		PlayerPrefs.SetInt("Car4", 0);
		PlayerPrefs.SetInt("Car5", 0);

		// Both start on car 1, the only car marked unlocked above.
		PlayerPrefs.SetInt("CarToShow", 1);
		PlayerPrefs.SetInt("ChosenCar", 1);
		
		PlayerPrefs.SetInt("Car1Duration", 100);
		PlayerPrefs.SetInt("Car2Duration", 100);
		PlayerPrefs.SetInt("Car3Duration", 100);
		PlayerPrefs.SetInt("Car4Duration", 100);
		PlayerPrefs.SetInt("Car5Duration", 100);
		
		PlayerPrefs.SetInt("Oil", 100);
		
		// The value 1 selects the first case in UpdateControlSection, so control1 is the scheme
		// shown by default.
		PlayerPrefs.SetInt("Control", 1);
		
		PlayerPrefs.SetInt("Coin", 100);
		
		PlayerPrefs.SetInt("Level", 1);
		
		
		// The Level keys run from 1 to 25, matching the three level pages in MenuStates.
		PlayerPrefs.SetInt("Level1", 1);
		PlayerPrefs.SetInt("Level2", 0);
		PlayerPrefs.SetInt("Level3", 0);
		PlayerPrefs.SetInt("Level4", 0);
		PlayerPrefs.SetInt("Level5", 0);
		PlayerPrefs.SetInt("Level6", 0);
		PlayerPrefs.SetInt("Level7", 0);
		PlayerPrefs.SetInt("Level8", 0);
		PlayerPrefs.SetInt("Level9", 0);
		PlayerPrefs.SetInt("Level10", 0);
		PlayerPrefs.SetInt("Level11", 0);
		PlayerPrefs.SetInt("Level12", 0);
		PlayerPrefs.SetInt("Level13", 0);
		PlayerPrefs.SetInt("Level14", 0);
		PlayerPrefs.SetInt("Level15", 0);
		PlayerPrefs.SetInt("Level16", 0);
		PlayerPrefs.SetInt("Level17", 0);
		PlayerPrefs.SetInt("Level18", 0);
		PlayerPrefs.SetInt("Level19", 0);
		PlayerPrefs.SetInt("Level20", 0);
		PlayerPrefs.SetInt("Level21", 0);
		PlayerPrefs.SetInt("Level22", 0);
		PlayerPrefs.SetInt("Level23", 0);
		PlayerPrefs.SetInt("Level24", 0);
		PlayerPrefs.SetInt("Level25", 0);
		
		// Star1 to Star25 mirror the 25 Level keys, one per level, and all begin at 0.
		PlayerPrefs.SetInt("Star1", 0);
		PlayerPrefs.SetInt("Star2", 0);
		PlayerPrefs.SetInt("Star3", 0);
		PlayerPrefs.SetInt("Star4", 0);
		PlayerPrefs.SetInt("Star5", 0);
		PlayerPrefs.SetInt("Star6", 0);
		PlayerPrefs.SetInt("Star7", 0);
		PlayerPrefs.SetInt("Star8", 0);
		PlayerPrefs.SetInt("Star9", 0);
		PlayerPrefs.SetInt("Star10", 0);
		PlayerPrefs.SetInt("Star11", 0);
		PlayerPrefs.SetInt("Star12", 0);
		PlayerPrefs.SetInt("Star13", 0);
		PlayerPrefs.SetInt("Star14", 0);
		PlayerPrefs.SetInt("Star15", 0);
		PlayerPrefs.SetInt("Star16", 0);
		PlayerPrefs.SetInt("Star17", 0);
		PlayerPrefs.SetInt("Star18", 0);
		PlayerPrefs.SetInt("Star19", 0);
		PlayerPrefs.SetInt("Star20", 0);
		PlayerPrefs.SetInt("Star21", 0);
		PlayerPrefs.SetInt("Star22", 0);
		PlayerPrefs.SetInt("Star23", 0);
		PlayerPrefs.SetInt("Star24", 0);
		PlayerPrefs.SetInt("Star25", 0);


		
		// Each car gets its own starting texture index, and the indices do not follow car order.
		PlayerPrefs.SetInt("Car1Texture", 11);
		PlayerPrefs.SetInt("Car2Texture", 0);
		PlayerPrefs.SetInt("Car3Texture", 1);
		PlayerPrefs.SetInt("Car4Texture", 5);
		PlayerPrefs.SetInt("Car5Texture", 6);
		
		PlayerPrefs.SetInt("Camera", 1);
		
		Debug.Log("Inited");
	}
}
