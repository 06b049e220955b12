using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Callbacks for the life cycle of an ad, from loading through opening and closing to leaving
    /// the application.
    /// </summary>
    interface IAdListener
    {
        void FireAdLoaded();
        void FireAdFailedToLoad(string message);
        void FireAdOpened();
        void FireAdClosing();
        void FireAdClosed();
        void FireAdLeftApplication();
    }
}

namespace GoogleMobileAds.Common
{
    // API consumed by the GoogleMobileAds plugin to display interstitials.
    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);
        void LoadAd(AdRequest request);
        /// <summary>
        /// Only show an interstitial after it has loaded; this reports whether loading has
        /// finished.
        /// </summary>
        bool IsLoaded();
        void ShowInterstitial();
        void DestroyInterstitial();
    }
}

namespace GoogleMobileAds.Common
{
    // API consumed by the GoogleMobileAds plugin to display banners.
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Size and position are fixed when the banner is created; show and hide only change its
        /// visibility.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        void LoadAd(AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }
}

namespace GoogleMobileAds.Api
{
    // Represents the options for gender.
    public enum Gender
    {
        /// <summary>
        /// Unknown is 0, so it is the default value of the enum.
        /// </summary>
        Unknown = 0,
        Male,
        Female
    }

    // Represents the options for positioning the banner on the screen.
    public enum AdPosition
    {
        /// <summary>
        /// Top is 0, so it is the default value of the enum.
        /// </summary>
        Top = 0,
        Bottom
    }
}
