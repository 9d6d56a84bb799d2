namespace GoogleMobileAds.Common
{
    /// <summary>
    /// An interface providing platform specific event handlers.
    /// You should inherit from this class and override implementations as
    /// required.
    /// </summary>
    internal interface IAdListener
    {
        /// <summary>
        /// Invoke to notify interested parties that an ad has successfully
        /// loaded.
        /// </summary>
        void FireAdLoaded();

        /// <summary>
        /// Invoke to notify interested parties that the ad has failed to load.
        /// The message has a diagnostic message to help developers debug the
        /// issue.
        /// </summary>
        /// <param name="message"></param>
        void FireAdFailedToLoad(string message);

        /// <summary>
        /// Invoke to notify the developer that the app has opened up as a part
        /// of the ad.
        /// </summary>
        void FireAdOpened();

        /// <summary>
        /// Invoke when the ad is closing.
        /// </summary>
        void FireAdClosing();

        /// <summary>
        /// Invoke when the ad has closed.
        /// </summary>
        void FireAdClosed();

        /// <summary>
        /// Invoke when the ad is resulting in the user leaving the application.
        /// </summary>
        void FireAdLeftApplication();
    }
}
