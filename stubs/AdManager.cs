// Stand-in for the ad service, which is not rebuilt here: no ad is shown; each call prints the ad asked for.
using UnityEngine;

public class AdManager
{
    /// <summary>Ready before any scene loads, so Awake may call it.</summary>
    public static AdManager instence = new AdManager();

    public void InitialAds()
    {
        Debug.Log("Ads (stand-in): initialise, no ad service here");
    }

    public void ShowInterstitial()
    {
        Debug.Log("Ads (stand-in): interstitial asked for, none shown");
    }

    public void ShowUnityAd()
    {
        Debug.Log("Ads (stand-in): video ad asked for, none shown");
    }
}
