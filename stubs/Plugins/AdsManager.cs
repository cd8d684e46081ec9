// Stand-in for the ad service that the menu and levels call: it prints what it was asked and shows no ad.
using UnityEngine;

public class AdsManager
{
    public static readonly AdsManager Instance = new AdsManager();

    public void ShowSmartBannerAtTop()
    {
        Debug.Log("ads: banner at top (no ad shown)");
    }

    public void HideBanner()
    {
        Debug.Log("ads: hide banner");
    }

    public void PauseAd_Unity_Heyzapp_admob_applovin_Startapp()
    {
        Debug.Log("ads: pause ad (no ad shown)");
    }
}

namespace UnityEngine.Advertisements
{
    /// <summary>Stand-in for Unity's ad namespace, which playUi names but does not call.</summary>
    public static class Advertisement
    {
    }
}

namespace GoogleMobileAds.Api
{
    // Stand-ins for the ad plug-in's types that the client interfaces in src/GoogleMobileAds name.
    public class AdRequest
    {
    }

    public class AdSize
    {
    }

    public class AdFailedToLoadEventArgs : System.EventArgs
    {
    }

    public class CustomNativeEventArgs : System.EventArgs
    {
    }
}
