/*
 * Makes the Button on this object call MenuManager.OilRefill, with the manager found by its
 * MenuManager tag in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Refill : MonoBehaviour {

	private Button _button;
	private MenuManager manager;
	
	void Awake()
	{
		_button = this.GetComponent<Button> ();
		manager = GameObject.FindGameObjectWithTag ("MenuManager").GetComponent<MenuManager> ();
	}

	void Start()
	{
		_button.onClick.AddListener (() => {
			manager.OilRefill();
		});
	}
}
