namespace GoogleMobileAds.Common {
    using GoogleMobileAds.Api;

    /// <summary>
    /// Platform client behind an interstitial; create before loading, and check IsLoaded before
    /// ShowInterstitial.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient {
        // Creates interstitial ad with the given ad unit ID.
        void CreateInterstitialAd(string adUnitId);

        // Loads an ad to an interstitial object.
        void LoadAd(AdRequest request);

        // Returns whether the interstitial ad has loaded.
        bool IsLoaded();

        // Shows the interstitial ad.
        void ShowInterstitial();

        // Destroy the interstitial ad.
        void DestroyInterstitial();
    }
}
