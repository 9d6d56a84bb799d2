using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// A client for communicating with the Google Mobile Ads SDK interstitial
    /// APIs on a platform.
    /// </summary>
    internal interface IGoogleMobileAdsInterstitialClient
    {
        /// <summary>
        /// Creates an interstitial ad with the specified ad unit ID.
        /// </summary>
        /// <param name="adUnitId">The ad unit ID of the interstitial ad to
        /// create.</param>
        void CreateInterstitialAd(string adUnitId);

        /// <summary>
        /// Loads the associated interstitial ad with the specified ad request.
        /// </summary>
        /// <param name="request">The ad request describing how to load the ad.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Determines if the associated interstitial ad has loaded.  Returns
        /// true if the ad has loaded; otherwise false.
        /// </summary>
        /// <returns></returns>
        bool IsLoaded();

        /// <summary>
        /// Displays the associated interstitial ad.
        /// </summary>
        void ShowInterstitial();

        /// <summary>
        /// Destroys the interstitial ad.
        /// </summary>
        void DestroyInterstitial();
    }
}
