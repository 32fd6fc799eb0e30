namespace GoogleMobileAds.Common {
    using GoogleMobileAds.Api;

    /// <summary>
    /// Platform client behind a banner; CreateBannerView must come before LoadAd, Show or Hide, and
    /// DestroyBannerView ends its use.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient {
        // Creates an Adview with the specified adUnitId and AdSize.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        // Loads a banner ad.
        void LoadAd(AdRequest request);

        // Shows the Adview on the screen.
        void ShowBannerView();

        // Hides the Adview from the screen.
        void HideBannerView();

        // Destroys the Adview and frees all the resources.
        void DestroyBannerView();
    }
}
