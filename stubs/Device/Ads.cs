// Ad and billing stand-ins: the store answers unpaid, ads print a line and report back as closed.
using UnityEngine;

public static class StartAdsHandler
{
    internal static bool mIsPaid;
    public static bool IsFilePaid() { return mIsPaid; }
    public static bool IsShowGift() { return false; }
}

public class RequestElnonorAdsFull
{
    public delegate void AdClosedDelegate();
    public static event AdClosedDelegate _mClosedAd;

    static RequestElnonorAdsFull mInstance;
    public static RequestElnonorAdsFull GetInstance() { return mInstance ?? (mInstance = new RequestElnonorAdsFull()); }

    bool mBannerShown;
    public void ShowBannerAds(bool aIsTop) { if (!mBannerShown) Engine.Print("ad: banner shown"); mBannerShown = true; }
    public void HideBannerAd() { if (mBannerShown) Engine.Print("ad: banner hidden"); mBannerShown = false; }
    public bool IsAdLoaded() { return true; }
    public void ShowMobvistaWallApp() { Engine.Print("ad: more-apps wall shown"); }
    public void ShowInterstitial()
    {
        Engine.Print("ad: interstitial shown and closed");
        _mClosedAd?.Invoke();
    }
}

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// These classes are empty here, unlike in the Google Mobile Ads plugin, where AdSize offers
    /// sizes such as AdSize.Banner.
    /// </summary>
    public class AdSize { }
    public class AdRequest { }
}
