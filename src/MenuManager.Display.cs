/*
 * Builds the menu's car display and its level widgets. InitAllCars loads one prefab per car slot
 * from Resources, parents it under the stand and fills that slot's renderer array; UpdateLevels
 * and UpdateStars paint the 25 level buttons from the Level{n} and Star{n} prefs;
 * UpdateAcquiredAndBuy switches between the owned marker and the price; the Play helpers route
 * their sounds through one AudioSource.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class MenuManager : MonoBehaviour
{
	private void InitAllCars()
	{
		// Each slot takes its prefab number from its CarNType field and fills its own renderer
		// array; the returned instance replaces the visual field that VisibleCarToShow toggles.
		this.visual1 = this.InitCar(this.Car1Type, this.visual1renderer);
		this.visual2 = this.InitCar(this.Car2Type, this.visual2renderer);
		this.visual3 = this.InitCar(this.Car3Type, this.visual3renderer);
		this.visual4 = this.InitCar(this.Car4Type, this.visual4renderer);
		this.visual5 = this.InitCar(this.Car5Type, this.visual5renderer);
	}

	private GameObject InitCar(int carType, Renderer[] renderers)
	{
		// Loads Resources/Visuals/Car{carType}, so carType 3 gives Visuals/Car3, at the stand's
		// position and rotation.
		GameObject visual = Instantiate(Resources.Load<GameObject>("Visuals/Car" + carType), this.carPosTransform.position, this.carPosTransform.rotation) as GameObject;
		// A child of the stand, so the model turns with it.
		visual.transform.parent = this.carPosTransform;
		// The same layout as the game cars: the body first, then the tail gate where the model has one.
		Transform bodyMesh = visual.transform.FindChild("Body").FindChild("BodyMesh");
		// The array needs two entries when the model has a tail gate; without one, entry 1 keeps
		// whatever it already held.
		renderers[0] = bodyMesh.FindChild("body").GetComponent<Renderer>();
		Transform tailGate = bodyMesh.FindChild("tailGate");
		if (tailGate != null)
		{
			renderers[1] = tailGate.GetComponent<Renderer>();
		}
		return visual;
	}

	private void UpdateLevels()
	{
		Image[] levels = { this.level1, this.level2, this.level3, this.level4, this.level5, this.level6, this.level7, this.level8, this.level9, this.level10,
			this.level11, this.level12, this.level13, this.level14, this.level15, this.level16, this.level17, this.level18, this.level19, this.level20,
			this.level21, this.level22, this.level23, this.level24, this.level25 };
		Text[] texts = { this.level1text, this.level2text, this.level3text, this.level4text, this.level5text, this.level6text, this.level7text, this.level8text, this.level9text, this.level10text,
			this.level11text, this.level12text, this.level13text, this.level14text, this.level15text, this.level16text, this.level17text, this.level18text, this.level19text, this.level20text,
			this.level21text, this.level22text, this.level23text, this.level24text, this.level25text };
		// The two arrays line up by index, so index 4 paints level5 and level5text from the Level5
		// key.
		for (int i = 0; i < levels.Length; i++)
		{
			// Level keys are numbered from 1.
			Color color = PlayerPrefs.GetInt("Level" + (i + 1)) == 1 ? Color.white : this.grayColor;
			// Both image and label of a locked level take grayColor.
			levels[i].color = color;
			texts[i].color = color;
		}
	}

	private void UpdateStars()
	{
		Image[] stars = { this.level1star, this.level2star, this.level3star, this.level4star, this.level5star, this.level6star, this.level7star, this.level8star, this.level9star, this.level10star,
			this.level11star, this.level12star, this.level13star, this.level14star, this.level15star, this.level16star, this.level17star, this.level18star, this.level19star, this.level20star,
			this.level21star, this.level22star, this.level23star, this.level24star, this.level25star };
		// Star counts 0 to 3 pick a sprite; any other value keeps the current sprite.
		for (int i = 0; i < stars.Length; i++)
		{
			// The same sprites as the win menu.
			switch (PlayerPrefs.GetInt("Star" + (i + 1)))
			{
				case 0:
					stars[i].sprite = Resources.Load<Sprite>("Hud/nostar");
					break;
				case 1:
					stars[i].sprite = Resources.Load<Sprite>("Hud/1star");
					break;
				case 2:
					stars[i].sprite = Resources.Load<Sprite>("Hud/2star");
					break;
				case 3:
					stars[i].sprite = Resources.Load<Sprite>("Hud/3star");
					break;
				default:
					break;
			}
		}
	}

	private void UpdateAcquiredAndBuy()
	{
		// Ownership is checked for the car on show, so CarToShow 3 reads Car3.
		int car = PlayerPrefs.GetInt("CarToShow");
		if (PlayerPrefs.GetInt("Car" + car) == 1)
		{
			this.bought.SetActive(true);
			this.buy.SetActive(false);
		}
		else
		{
			this.bought.SetActive(false);
			this.buy.SetActive(true);
			// The price BuyCar charges: 1000 for car 2 up to 4000 for car 5.
			this.buyCoinText.text = ((car - 1) * 1000).ToString();
		}
	}

	private void PlayClick()
	{
		this.PlayClip(this.click);
	}

	private void PlayPositive()
	{
		this.PlayClip(this.positive);
	}

	private void PlayNegative()
	{
		this.PlayClip(this.negative);
	}

	/// <summary>
	/// These sounds share this object's one AudioSource, so a new sound replaces the clip of any
	/// still playing.
	/// </summary>
	private void PlayClip(AudioClip clip)
	{
		AudioSource source = this.GetComponent<AudioSource>();
		source.clip = clip;
		source.Play();
	}
}
