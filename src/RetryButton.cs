/*
 * Makes the Button on this object call GameManager.RetryButton, with the manager found by its
 * GameManager tag in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class RetryButton : MonoBehaviour {

	private Button _button;
	private GameManager manager;
	
	void Awake()
	{
		_button = this.GetComponent<Button> ();
		manager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager> ();
	}

	void Start()
	{
		_button.onClick.AddListener (() => {
			manager.RetryButton();
		});
	}
}
