// Stand-ins for the ad services, which are not rebuilt: the AdMob plug-in (GoogleMobileAd,
// GoogleMobileAdBanner) and Unity Ads (UnityEngine.Advertisements). Nothing is shown: an
// interstitial loads at once and opens and closes when shown; a rewarded video is always ready
// and reports Finished.
using System;
using UnityEngine;

public static class GoogleMobileAd
{
    public static event Action OnInterstitialLoaded;
    public static event Action OnInterstitialOpened;
    public static event Action OnInterstitialClosed;
    // Loading never fails here; the event exists for the scripts that listen to it.
#pragma warning disable CS0067
    public static event Action OnInterstitialFailedLoading;
#pragma warning restore CS0067

    public static void Init() { }

    public static GoogleMobileAdBanner CreateAdBanner(TextAnchor anchor, Enum size) => new GoogleMobileAdBanner();

    public static void LoadInterstitialAd() => OnInterstitialLoaded?.Invoke();

    public static void ShowInterstitialAd()
    {
        Debug.Log("Interstitial shown");
        OnInterstitialOpened?.Invoke();
        OnInterstitialClosed?.Invoke();
    }
}

public class GoogleMobileAdBanner
{
    public bool ShowOnLoad { get; set; } = true;
    public bool IsVisible { get; private set; }
    public void Show() => IsVisible = true;
    public void Hide() => IsVisible = false;
}

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        public static bool IsReady(string placementId) => true;

        public static void Show(string placementId, ShowOptions options) => options?.resultCallback?.Invoke(ShowResult.Finished);
    }
}
