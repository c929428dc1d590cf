/*
 * Reads a saved texture index for each of five menu cars from PlayerPrefs and loads the matching
 * material from Resources onto that car's renderers. Each car's type decides which renderers and
 * which material slot receive it.
 */
using UnityEngine;

public partial class MenuManager : MonoBehaviour
{
	private void UpdateCarTexture()
	{
		this.ApplyCarTexture(this.visual1renderer, this.Car1Type, PlayerPrefs.GetInt("Car1Texture"));
		this.ApplyCarTexture(this.visual2renderer, this.Car2Type, PlayerPrefs.GetInt("Car2Texture"));
		this.ApplyCarTexture(this.visual3renderer, this.Car3Type, PlayerPrefs.GetInt("Car3Texture"));
		this.ApplyCarTexture(this.visual4renderer, this.Car4Type, PlayerPrefs.GetInt("Car4Texture"));
		this.ApplyCarTexture(this.visual5renderer, this.Car5Type, PlayerPrefs.GetInt("Car5Texture"));
		Debug.Log("Car Texture Updated");
	}

	/// <summary>
	/// Texture 7 gives path "CarMaterial/07". Types 1 and 4 need at least two renderers, and other
	/// types outside 1 to 12 change nothing.
	/// </summary>
	private void ApplyCarTexture(Renderer[] renderers, int carType, int texture)
	{
		// An index outside 0 to 12 leaves the current material in place.
		if (texture < 0 || texture > 12)
		{
			return;
		}
		string path = "CarMaterial/" + texture.ToString("00");
		switch (carType)
		{
			case 1:
				this.SetCarMaterial(renderers[0], 0, path);
				this.SetCarMaterial(renderers[1], 0, path);
				break;
			case 2:
				this.SetCarMaterial(renderers[0], 5, path);
				break;
			case 4:
				this.SetCarMaterial(renderers[0], 4, path);
				this.SetCarMaterial(renderers[1], 1, path);
				break;
			case 5:
				this.SetCarMaterial(renderers[0], 3, path);
				break;
			case 6:
				this.SetCarMaterial(renderers[0], 1, path);
				break;
			case 10:
				this.SetCarMaterial(renderers[0], 4, path);
				break;
			case 3:
			case 7:
			case 8:
			case 9:
			case 11:
			case 12:
				this.SetCarMaterial(renderers[0], 0, path);
				break;
			default:
				break;
		}
	}

	private void SetCarMaterial(Renderer renderer, int slot, string path)
	{
		// Unity hands back a copy of the array, so the edited array must be assigned back.
		Material[] materials = renderer.materials;
		materials[slot] = Resources.Load<Material>(path);
		renderer.materials = materials;
	}
}
