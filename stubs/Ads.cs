// Stand-in for the mobile ad service: banners are only logged, there is no interstitial, and a
// reward video is granted at once.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public enum AdPosition { Top, Bottom }
}

/// <summary>
/// The ad service: banners and the hub of full-screen ads.
/// </summary>
public class AdManager
{
    public static AdManager Instance { get; } = new AdManager();

    private readonly InsertTypeAdHub hub = new InsertTypeAdHub();

    public void ShowAdmobBanner(GoogleMobileAds.Api.AdPosition position)
    {
        Debug.Log("Ad banner shown at " + position);
    }

    public void CloseAdmobBanner()
    {
        Debug.Log("Ad banner closed");
    }

    /// <summary>
    /// There is no interstitial to show, so none is shown.
    /// </summary>
    public bool ShowNormalInsertAd(int first, int second) => false;

    public InsertTypeAdHub GetInsertTypeAdHub() => hub;
}

/// <summary>
/// Full-screen ads; the reward video is always loaded and rewards at once.
/// </summary>
public class InsertTypeAdHub
{
    public bool IsRewardVideoLoaded => true;

    public event Action<InsertTypeAdHub, object> onVideoAdRewarded;
    public event Action<InsertTypeAdHub, object> onInsertTypeAdClosed;

    public bool PlayRewardAdVideo()
    {
        Debug.Log("Reward video played");
        onVideoAdRewarded?.Invoke(this, null);
        onInsertTypeAdClosed?.Invoke(this, null);
        return true;
    }
}
