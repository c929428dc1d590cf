using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsOnLoad : MonoBehaviour {

	// Read by the menu every frame to show or hide the watch-video button.
	public static bool ready;

	private const string rewardZone = "rewardedVideo";
	private const int rewardCoins = 100;

	void Update()
	{
		ready = Advertisement.IsReady (rewardZone);
	}

	public void ShowUnityRewardAd()
	{
		if (Advertisement.IsReady (rewardZone)) 
		{
			ShowOptions options = new ShowOptions ();
			options.resultCallback = HandleShowResult;
			Advertisement.Show (rewardZone, options);
		}
	}

	// Only a video watched to the end pays; a skipped or failed one adds nothing.
	private void HandleShowResult(ShowResult result)
	{
		if (result == ShowResult.Finished) 
		{
			PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") + rewardCoins);
			Debug.Log ("Reward Ad Finished");
		}
		else
		{
			Debug.Log ("Reward Ad " + result);
		}
	}
}
