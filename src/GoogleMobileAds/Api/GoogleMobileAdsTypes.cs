/*
 * Declares public ad placement and gender enums and two internal client interfaces for banner and
 * interstitial ads.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1,
    }

    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// Each of the two interfaces pairs a create method that takes an ad unit id with LoadAd, which
    /// takes an AdRequest, and with display and destroy methods.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        void CreateBannerView(string adUnitId, GoogleMobileAds.Api.AdSize adSize, GoogleMobileAds.Api.AdPosition position);
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();
    }

    internal interface IGoogleMobileAdsInterstitialClient
    {
        void CreateInterstitialAd(string adUnitId);
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
        /// <summary>
        /// Only the interstitial client reports whether an ad has loaded.
        /// </summary>
        bool IsLoaded();
        void ShowInterstitial();
        void DestroyInterstitial();
    }
}
