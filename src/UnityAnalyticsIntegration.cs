using UnityEngine;

public class UnityAnalyticsIntegration : MonoBehaviour {

	// Use this for initialization
	private void Start () {
	
		// On Start, initializes Unity Analytics by passing a project ID string to StartSDK.
		UnityEngine.Cloud.Analytics.UnityAnalytics.StartSDK ("YOUR_UNITY_ANALYTICS_PROJECT_ID");
	}
}
