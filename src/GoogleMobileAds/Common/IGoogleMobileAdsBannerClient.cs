using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    /// <summary>
    /// A client for communicating with the Google Mobile Ads SDK banner
    /// APIs on a platform.
    /// </summary>
    internal interface IGoogleMobileAdsBannerClient
    {
        /// <summary>
        /// Creates a banner view with the specified ad unit ID, size, and
        /// position.
        /// </summary>
        /// <param name="adUnitId">The ad unit ID of the banner view to create.</param>
        /// <param name="adSize">The ad size of the banner view to create.</param>
        /// <param name="position">The position on the screen of the banner view
        /// to create.</param>
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);

        /// <summary>
        /// Loads the associated banner view with the specified ad request.
        /// </summary>
        /// <param name="request">The ad request describing how to load the ad.</param>
        void LoadAd(AdRequest request);

        /// <summary>
        /// Displays the associated banner view on the screen.
        /// </summary>
        void ShowBannerView();

        /// <summary>
        /// Hides the associated banner view from the screen.
        /// </summary>
        void HideBannerView();

        /// <summary>
        /// Destroys the banner view.
        /// </summary>
        void DestroyBannerView();
    }
}
