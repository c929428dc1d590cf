/*
 * Runs the menu's garage actions, keeping all state in PlayerPrefs: the car on show (CarToShow),
 * the car driven (ChosenCar), unlock flags Car1 to Car5, wear values Car1Duration to Car5Duration,
 * the shared Oil level, the Coin balance and a texture index per car. Each button handler reads
 * these keys, charges coins where needed, plays a positive or negative sound, shows a timed error
 * panel through ShowNegativeInfo on failure, and then calls the Update methods so labels and bars
 * match the stored values. Refill and repair both price a missing point at 3 coins, and cars 2 to
 * 5 cost 1000 to 4000.
 */
using UnityEngine;
using UnityEngine.UI;
using GoogleAnalytics;

public partial class MenuManager : MonoBehaviour {

	/// <summary>
	/// Shows only the model for CarToShow (1 to 5) and shows the lock image when that car's Car{n}
	/// flag is not 1; a CarToShow outside 1 to 5 changes no visibility. The visual fields it
	/// toggles are the ones InitAllCars assigns.
	/// </summary>
	void VisibleCarToShow()
	{
		switch (PlayerPrefs.GetInt ("CarToShow"))
		{
		case 1:
			visual1.SetActive (true);
			visual2.SetActive (false);
			visual3.SetActive (false);
			visual4.SetActive (false);
			visual5.SetActive (false);

			// Browsing onto an owned car is enough to make it ChosenCar, the car CheckIfCanOpen
			// tests; browsing onto a locked car leaves ChosenCar as it was.
			if (PlayerPrefs.GetInt ("Car1") == 1) 
			{
				PlayerPrefs.SetInt ("ChosenCar", 1);
				lockImage.SetActive (false);
			} 
			else 
			{
				lockImage.SetActive (true);
			}
			break;
		case 2:
			visual1.SetActive (false);
			visual2.SetActive (true);
			visual3.SetActive (false);
			visual4.SetActive (false);
			visual5.SetActive (false);

			if (PlayerPrefs.GetInt ("Car2") == 1) 
			{
				PlayerPrefs.SetInt ("ChosenCar", 2);
				lockImage.SetActive (false);
			} 
			else 
			{
				lockImage.SetActive (true);
			}
			break;
		case 3:
			visual1.SetActive (false);
			visual2.SetActive (false);
			visual3.SetActive (true);
			visual4.SetActive (false);
			visual5.SetActive (false);

			if (PlayerPrefs.GetInt ("Car3") == 1) 
			{
				PlayerPrefs.SetInt ("ChosenCar", 3);
				lockImage.SetActive (false);
			} 
			else 
			{
				lockImage.SetActive (true);
			}
			break;
		case 4:
			visual1.SetActive (false);
			visual2.SetActive (false);
			visual3.SetActive (false);
			visual4.SetActive (true);
			visual5.SetActive (false);

			if (PlayerPrefs.GetInt ("Car4") == 1) 
			{
				PlayerPrefs.SetInt ("ChosenCar", 4);
				lockImage.SetActive (false);
			} 
			else 
			{
				lockImage.SetActive (true);
			}
			break;
		case 5:
			visual1.SetActive (false);
			visual2.SetActive (false);
			visual3.SetActive (false);
			visual4.SetActive (false);
			visual5.SetActive (true);

			if (PlayerPrefs.GetInt ("Car5") == 1) 
			{
				PlayerPrefs.SetInt ("ChosenCar", 5);
				lockImage.SetActive (false);
			} 
			else 
			{
				lockImage.SetActive (true);
			}
			break;
		}
		Debug.Log ("Visible Car Updated, Car is: " + PlayerPrefs.GetInt ("CarToShow"));
	}



	/// <summary>
	/// Sets the state and leaves applying it to CheckMenuState, as the other navigation buttons do.
	/// </summary>
	public void BackToMainMenu()
	{
		PlayClick();
		Debug.Log ("Main Menu Button Pressed");
		menuState = MenuManager.MenuStates.MainMenu;
		CheckMenuState ();
	}

	public void OilRefill()
	{
		// The price is 3 coins per missing point, worked out before the checks: Oil 70 costs (100
		// - 70) * 3 = 90.
		int oilDamage = (100 - PlayerPrefs.GetInt ("Oil")) * 3;

		// Oil at 100 or more is reported as full and nothing is charged.
		if (PlayerPrefs.GetInt ("Oil") < 100) 
		{
			// With enough coin the refill reports the missing points (oilDamage / 3, so 30 for a
			// 90-coin refill), then charges and sets Oil to 100; with too little, nothing is
			// charged.
			if (PlayerPrefs.GetInt ("Coin") >= oilDamage) 
			{
				//Start Refill
				Client.SendEventHit ("Oil", "Damage " + (oilDamage / 3).ToString (), string.Empty, 0);
				PlayPositive ();
				PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - oilDamage);
				PlayerPrefs.SetInt ("Oil", 100);
			} 
			else 
			{
				//Error: Not enough coin
				PlayNegative ();
				ShowNegativeInfo ("YOU DON'T HAVE ENOUGH COIN! \n WATCH VIDEO AD AND EARN! ", "coin");
			}
		} 
		else 
		{
			//Tank Full
			PlayNegative ();
			ShowNegativeInfo ("IT IS ALREADY FULL!", "null");
		}

		// Both refreshes run on every branch, including the failing ones.
		UpdateOilSprites ();
		UpdateCoinText ();

		Debug.Log ("Oil Refill Pressed");
	}

	//TYPES: coin/damage/level/oil
	private void ShowNegativeInfo(string _text, string _type)
	{
		// Expects negativeInfo to hold Panel/Image/Text and Panel/Image/Image; FindChild returns
		// null for a missing child, and the following call then throws.
		negativeInfo.transform.FindChild ("Panel").FindChild ("Image").FindChild ("Text").GetComponent<Text> ().text = _text;

		Image _image = negativeInfo.transform.FindChild ("Panel").FindChild ("Image").FindChild ("Image").GetComponent<Image>();

		// Known types load their icon from Resources/NegativeInfo and make it opaque black; "null"
		// and any other type only set alpha 0, which hides whatever sprite an earlier call left.
		switch (_type) 
		{
		case "coin":
			_image.sprite = Resources.Load<Sprite> ("NegativeInfo/coinError");
			_image.color = new Color(0,0,0,1);
			break;
		case "damage":
			_image.sprite = Resources.Load<Sprite> ("NegativeInfo/damageError");
			_image.color = new Color(0,0,0,1);
			break;
		case "level":
			_image.sprite = Resources.Load<Sprite> ("NegativeInfo/levelError");
			_image.color = new Color(0,0,0,1);
			break;
		case "oil":
			_image.sprite = Resources.Load<Sprite> ("NegativeInfo/oilError");
			_image.color = new Color(0,0,0,1);
			break;
		case "null":
			_image.color = new Color(0,0,0,0);
			break;
		default:
			_image.color = new Color(0,0,0,0);
			break;
		}

		negativeInfo.SetActive (true);
		// The panel closes 3 seconds after this call; Invoke finds the method by this string, so
		// it must match CloseNegativeInfo's name.
		Invoke ("CloseNegativeInfo", 3f);
	}

	void CloseNegativeInfo()
	{
		negativeInfo.SetActive (false);
	}
		
	/// <summary>
	/// fuelText shows the refill price, e.g. Oil 70 gives " + 90", or " FULL" at 100 or more;
	/// oilStatus shows the level out of 100.
	/// </summary>
	void UpdateOilSprites()
	{
		if (PlayerPrefs.GetInt ("Oil") < 100) 
		{
			int oilRefill = (100 - PlayerPrefs.GetInt ("Oil")) * 3;
			fuelText.text = " + " + oilRefill.ToString ();
		} 
		else 
		{
			fuelText.text = " FULL";
		}

		oilStatus.text = PlayerPrefs.GetInt ("Oil").ToString () + "/100";

		// Below 10 the level text turns red on a translucent white backing; otherwise it is white
		// on opaque black.
		if (PlayerPrefs.GetInt ("Oil") < 10) 
		{
			oilStatusImage.color = new Color32(255,255,255,132);
			oilStatus.color = Color.red;
		} 
		else 
		{
			oilStatusImage.color = new Color32(0,0,0,255);
			oilStatus.color = Color.white;
		}
	}

	void UpdateCoinText()
	{
		coinText.text = PlayerPrefs.GetInt ("Coin").ToString ();
	}
		
	/// <summary>
	/// Repairs the car on show (CarToShow), which can differ from the ChosenCar that CheckIfCanOpen
	/// tests; Car{n}Duration plays the part Oil plays in OilRefill, at the same 3 coins per missing
	/// point.
	/// </summary>
	public void DamageRepair()
	{
		switch (PlayerPrefs.GetInt ("CarToShow")) 
		{
		case 1:
			// Example: Car1Duration 85 costs (100 - 85) * 3 = 45 coins and reports "Damage 15".
			int c1Damage = (100 - PlayerPrefs.GetInt ("Car1Duration")) * 3;

			if (PlayerPrefs.GetInt ("Car1Duration") < 100) 
			{
				if (PlayerPrefs.GetInt ("Coin") >= c1Damage) 
				{
					Client.SendEventHit ("Repair", "Car1", "Damage " + (c1Damage / 3).ToString (), 0);
					PlayPositive ();
					PlayerPrefs.SetInt ("Car1Duration", 100);
					PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - c1Damage);
				} 
				else 
				{
					//Error: Not enough coin
					PlayNegative ();
					ShowNegativeInfo ("YOU DON'T HAVE ENOUGH COIN! \n WATCH VIDEO AD AND EARN! ", "coin");
				}
			} 
			else 
			{
				PlayNegative ();
				ShowNegativeInfo ("IT IS ALREADY FULL!", "null");
			}

			break;
		// Cases 2 to 5 repeat case 1 with their own Duration key and event label.
		case 2:
			int c2Damage = (100 - PlayerPrefs.GetInt ("Car2Duration")) * 3;

			if (PlayerPrefs.GetInt ("Car2Duration") < 100) 
			{
				if (PlayerPrefs.GetInt ("Coin") >= c2Damage) 
				{
					Client.SendEventHit ("Repair", "Car2", "Damage " + (c2Damage / 3).ToString (), 0);
					PlayPositive ();
					PlayerPrefs.SetInt ("Car2Duration", 100);
					PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - c2Damage);
				} 
				else 
				{
					//Error: Not enough coin
					PlayNegative ();
					ShowNegativeInfo ("YOU DON'T HAVE ENOUGH COIN! \n WATCH VIDEO AD AND EARN! ", "coin");
				}
			} 
			else 
			{
				PlayNegative ();
				ShowNegativeInfo ("IT IS ALREADY FULL!", "null");
			}

			break;
		case 3:
			int c3Damage = (100 - PlayerPrefs.GetInt ("Car3Duration")) * 3;

			if (PlayerPrefs.GetInt ("Car3Duration") < 100) 
			{
				if (PlayerPrefs.GetInt ("Coin") >= c3Damage) 
				{
					Client.SendEventHit ("Repair", "Car3", "Damage " + (c3Damage / 3).ToString (), 0);
					PlayPositive ();
					PlayerPrefs.SetInt ("Car3Duration", 100);
					PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - c3Damage);
				} 
				else 
				{
					//Error: Not enough coin
					PlayNegative ();
					ShowNegativeInfo ("YOU DON'T HAVE ENOUGH COIN! \n WATCH VIDEO AD AND EARN! ", "coin");
				}
			} 
			else 
			{
				PlayNegative ();
				ShowNegativeInfo ("IT IS ALREADY FULL!", "null");
			}

			break;
		case 4:
			int c4Damage = (100 - PlayerPrefs.GetInt ("Car4Duration")) * 3;

			if (PlayerPrefs.GetInt ("Car4Duration") < 100) 
			{
				if (PlayerPrefs.GetInt ("Coin") >= c4Damage) 
				{
					Client.SendEventHit ("Repair", "Car4", "Damage " + (c4Damage / 3).ToString (), 0);
					PlayPositive ();
					PlayerPrefs.SetInt ("Car4Duration", 100);
					PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - c4Damage);
				} 
				else 
				{
					//Error: Not enough coin
					PlayNegative ();
					ShowNegativeInfo ("YOU DON'T HAVE ENOUGH COIN! \n WATCH VIDEO AD AND EARN! ", "coin");
				}
			} 
			else 
			{
				PlayNegative ();
				ShowNegativeInfo ("IT IS ALREADY FULL!", "null");
			}

			break;
		case 5:
			int c5Damage = (100 - PlayerPrefs.GetInt ("Car5Duration")) * 3;

			if (PlayerPrefs.GetInt ("Car5Duration") < 100) 
			{
				if (PlayerPrefs.GetInt ("Coin") >= c5Damage) 
				{
					Client.SendEventHit ("Repair", "Car5", "Damage " + (c5Damage / 3).ToString (), 0);
					PlayPositive ();
					PlayerPrefs.SetInt ("Car5Duration", 100);
					PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - c5Damage);
				} 
				else 
				{
					//Error: Not enough coin
					PlayNegative ();
					ShowNegativeInfo ("YOU DON'T HAVE ENOUGH COIN! \n WATCH VIDEO AD AND EARN! ", "coin");
				}
			} 
			else 
			{
				PlayNegative ();
				ShowNegativeInfo ("IT IS ALREADY FULL!", "null");
			}

			break;
		}

		// A CarToShow outside 1 to 5 skips the switch but still refreshes the damage bar and coin
		// label.
		UpdateDamageBar ();
		UpdateCoinText ();

		Debug.Log ("Damage Repair Pressed");
	}

	/// <summary>
	/// Prices are fixed per case: car 2 costs 1000, car 3 costs 2000, car 4 costs 3000, car 5 costs
	/// 4000; car 1 has no case and is never bought here. A purchase hides the lock, deducts coins,
	/// sets the Car{n} flag and makes the car ChosenCar.
	/// </summary>
	public void BuyCar()
	{
		switch (PlayerPrefs.GetInt ("CarToShow")) 
		{
		case 2:
			// An owned car returns at once, skipping the refreshes and the log at the end.
			if (PlayerPrefs.GetInt ("Car2") == 1) 
			{
				return;
			} 
			else 
			{
				// With too little coin nothing is stored; only the error panel and sound appear.
				if (PlayerPrefs.GetInt ("Coin") >= 1000) 
				{
					Client.SendEventHit ("Car Buy", "Car2", string.Empty, 0);
					lockImage.SetActive (false);
					PlayPositive ();
					PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - 1000);
					PlayerPrefs.SetInt ("Car2", 1);
					PlayerPrefs.SetInt ("ChosenCar", 2);
				} 
				else 
				{
					//Error: Not enough coin
					PlayNegative ();
					ShowNegativeInfo ("YOU DON'T HAVE ENOUGH COIN! \n WATCH VIDEO AD AND EARN! ", "coin");
				}
			}
			break;
		case 3:
			if (PlayerPrefs.GetInt ("Car3") == 1) 
			{
				return;
			} 
			else 
			{
				if (PlayerPrefs.GetInt ("Coin") >= 2000) 
				{
					Client.SendEventHit ("Car Buy", "Car3", string.Empty, 0);
					lockImage.SetActive (false);
					PlayPositive ();
					PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - 2000);
					PlayerPrefs.SetInt ("Car3", 1);
					PlayerPrefs.SetInt ("ChosenCar", 3);
				} 
				else 
				{
					//Error: Not enough coin
					PlayNegative ();
					ShowNegativeInfo ("YOU DON'T HAVE ENOUGH COIN! \n WATCH VIDEO AD AND EARN! ", "coin");
				}
			}
			break;
		case 4:
			if (PlayerPrefs.GetInt ("Car4") == 1) 
			{
				return;
			} 
			else 
			{
				if (PlayerPrefs.GetInt ("Coin") >= 3000) 
				{
					Client.SendEventHit ("Car Buy", "Car4", string.Empty, 0);
					lockImage.SetActive (false);
					PlayPositive ();
					PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - 3000);
					PlayerPrefs.SetInt ("Car4", 1);
					PlayerPrefs.SetInt ("ChosenCar", 4);
				} 
				else 
				{
					//Error: Not enough coin
					PlayNegative ();
					ShowNegativeInfo ("YOU DON'T HAVE ENOUGH COIN! \n WATCH VIDEO AD AND EARN! ", "coin");
				}
			}
			break;
		case 5:
			if (PlayerPrefs.GetInt ("Car5") == 1) 
			{
				return;
			} 
			else 
			{
				if (PlayerPrefs.GetInt ("Coin") >= 4000) 
				{
					Client.SendEventHit ("Car Buy", "Car5", string.Empty, 0);
					lockImage.SetActive (false);
					PlayPositive ();
					PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - 4000);
					PlayerPrefs.SetInt ("Car5", 1);
					PlayerPrefs.SetInt ("ChosenCar", 5);
				} 
				else 
				{
					//Error: Not enough coin
					PlayNegative ();
					ShowNegativeInfo ("YOU DON'T HAVE ENOUGH COIN! \n WATCH VIDEO AD AND EARN! ", "coin");
				}
			}
			break;
		}

		// These refreshes run after a purchase, after a failed purchase, and when CarToShow is
		// outside 2 to 5, so the whole garage panel is redrawn from the stored values.
		UpdateDamageBar ();
		UpdateOilSprites ();
		UpdateCoinText ();
		UpdateColorSprites ();
		UpdateAcquiredAndBuy ();

		Debug.Log ("Buy Car Pressed");
	}
		
	/// <summary>
	/// Steps the on-show car's texture index down through 0 to 12, wrapping 0 to 12; an index
	/// outside 0 to 12 is left unchanged. UpdateCarTexture then runs, and UpdateColorSprites
	/// recolours the swatch from the new index.
	/// </summary>
	public void ChangeColorLeft()
	{
		PlayClick();

		switch (PlayerPrefs.GetInt ("CarToShow")) 
		{
		case 1:

			// Example: 0 becomes 12 and 5 becomes 4.
			switch (PlayerPrefs.GetInt ("Car1Texture")) 
			{
			case 0:
				PlayerPrefs.SetInt ("Car1Texture", 12);
				break;
			case 1:
				PlayerPrefs.SetInt ("Car1Texture", 0);
				break;
			case 2:
				PlayerPrefs.SetInt ("Car1Texture", 1);
				break;
			case 3:
				PlayerPrefs.SetInt ("Car1Texture", 2);
				break;
			case 4:
				PlayerPrefs.SetInt ("Car1Texture", 3);
				break;
			case 5:
				PlayerPrefs.SetInt ("Car1Texture", 4);
				break;
			case 6:
				PlayerPrefs.SetInt ("Car1Texture", 5);
				break;
			case 7:
				PlayerPrefs.SetInt ("Car1Texture", 6);
				break;
			case 8:
				PlayerPrefs.SetInt ("Car1Texture", 7);
				break;
			case 9:
				PlayerPrefs.SetInt ("Car1Texture", 8);
				break;
			case 10:
				PlayerPrefs.SetInt ("Car1Texture", 9);
				break;
			case 11:
				PlayerPrefs.SetInt ("Car1Texture", 10);
				break;
			case 12:
				PlayerPrefs.SetInt ("Car1Texture", 11);
				break;
			}
			Debug.Log ("Car1Texture: " + PlayerPrefs.GetInt ("Car1Texture"));
			break;
		// Cars 2 to 5 repeat the same table with their own Car{n}Texture key.
		case 2:

			switch (PlayerPrefs.GetInt ("Car2Texture")) 
			{
			case 0:
				PlayerPrefs.SetInt ("Car2Texture", 12);
				break;
			case 1:
				PlayerPrefs.SetInt ("Car2Texture", 0);
				break;
			case 2:
				PlayerPrefs.SetInt ("Car2Texture", 1);
				break;
			case 3:
				PlayerPrefs.SetInt ("Car2Texture", 2);
				break;
			case 4:
				PlayerPrefs.SetInt ("Car2Texture", 3);
				break;
			case 5:
				PlayerPrefs.SetInt ("Car2Texture", 4);
				break;
			case 6:
				PlayerPrefs.SetInt ("Car2Texture", 5);
				break;
			case 7:
				PlayerPrefs.SetInt ("Car2Texture", 6);
				break;
			case 8:
				PlayerPrefs.SetInt ("Car2Texture", 7);
				break;
			case 9:
				PlayerPrefs.SetInt ("Car2Texture", 8);
				break;
			case 10:
				PlayerPrefs.SetInt ("Car2Texture", 9);
				break;
			case 11:
				PlayerPrefs.SetInt ("Car2Texture", 10);
				break;
			case 12:
				PlayerPrefs.SetInt ("Car2Texture", 11);
				break;
			}

			Debug.Log ("Car2Texture: " + PlayerPrefs.GetInt ("Car2Texture"));
			break;
		case 3:

			switch (PlayerPrefs.GetInt ("Car3Texture")) 
			{
			case 0:
				PlayerPrefs.SetInt ("Car3Texture", 12);
				break;
			case 1:
				PlayerPrefs.SetInt ("Car3Texture", 0);
				break;
			case 2:
				PlayerPrefs.SetInt ("Car3Texture", 1);
				break;
			case 3:
				PlayerPrefs.SetInt ("Car3Texture", 2);
				break;
			case 4:
				PlayerPrefs.SetInt ("Car3Texture", 3);
				break;
			case 5:
				PlayerPrefs.SetInt ("Car3Texture", 4);
				break;
			case 6:
				PlayerPrefs.SetInt ("Car3Texture", 5);
				break;
			case 7:
				PlayerPrefs.SetInt ("Car3Texture", 6);
				break;
			case 8:
				PlayerPrefs.SetInt ("Car3Texture", 7);
				break;
			case 9:
				PlayerPrefs.SetInt ("Car3Texture", 8);
				break;
			case 10:
				PlayerPrefs.SetInt ("Car3Texture", 9);
				break;
			case 11:
				PlayerPrefs.SetInt ("Car3Texture", 10);
				break;
			case 12:
				PlayerPrefs.SetInt ("Car3Texture", 11);
				break;
			}

			Debug.Log ("Car3Texture: " + PlayerPrefs.GetInt ("Car3Texture"));
			break;
		case 4:

			switch (PlayerPrefs.GetInt ("Car4Texture")) 
			{
			case 0:
				PlayerPrefs.SetInt ("Car4Texture", 12);
				break;
			case 1:
				PlayerPrefs.SetInt ("Car4Texture", 0);
				break;
			case 2:
				PlayerPrefs.SetInt ("Car4Texture", 1);
				break;
			case 3:
				PlayerPrefs.SetInt ("Car4Texture", 2);
				break;
			case 4:
				PlayerPrefs.SetInt ("Car4Texture", 3);
				break;
			case 5:
				PlayerPrefs.SetInt ("Car4Texture", 4);
				break;
			case 6:
				PlayerPrefs.SetInt ("Car4Texture", 5);
				break;
			case 7:
				PlayerPrefs.SetInt ("Car4Texture", 6);
				break;
			case 8:
				PlayerPrefs.SetInt ("Car4Texture", 7);
				break;
			case 9:
				PlayerPrefs.SetInt ("Car4Texture", 8);
				break;
			case 10:
				PlayerPrefs.SetInt ("Car4Texture", 9);
				break;
			case 11:
				PlayerPrefs.SetInt ("Car4Texture", 10);
				break;
			case 12:
				PlayerPrefs.SetInt ("Car4Texture", 11);
				break;
			}

			Debug.Log ("Car4Texture: " + PlayerPrefs.GetInt ("Car4Texture"));
			break;
		case 5:

			switch (PlayerPrefs.GetInt ("Car5Texture")) 
			{
			case 0:
				PlayerPrefs.SetInt ("Car5Texture", 12);
				break;
			case 1:
				PlayerPrefs.SetInt ("Car5Texture", 0);
				break;
			case 2:
				PlayerPrefs.SetInt ("Car5Texture", 1);
				break;
			case 3:
				PlayerPrefs.SetInt ("Car5Texture", 2);
				break;
			case 4:
				PlayerPrefs.SetInt ("Car5Texture", 3);
				break;
			case 5:
				PlayerPrefs.SetInt ("Car5Texture", 4);
				break;
			case 6:
				PlayerPrefs.SetInt ("Car5Texture", 5);
				break;
			case 7:
				PlayerPrefs.SetInt ("Car5Texture", 6);
				break;
			case 8:
				PlayerPrefs.SetInt ("Car5Texture", 7);
				break;
			case 9:
				PlayerPrefs.SetInt ("Car5Texture", 8);
				break;
			case 10:
				PlayerPrefs.SetInt ("Car5Texture", 9);
				break;
			case 11:
				PlayerPrefs.SetInt ("Car5Texture", 10);
				break;
			case 12:
				PlayerPrefs.SetInt ("Car5Texture", 11);
				break;
			}

			Debug.Log ("Car5Texture: " + PlayerPrefs.GetInt ("Car5Texture"));
			break;
		}

		// These run even when CarToShow is outside 1 to 5 and nothing was changed.
		UpdateCarTexture ();
		UpdateColorSprites ();

		Debug.Log ("Change Color Left Pressed");
	}
}
