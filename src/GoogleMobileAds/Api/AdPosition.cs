namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the possible positions to show a banner ad.
    /// </summary>
    public enum AdPosition
    {

        /// <summary>
        /// Banner positioned at the top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Banner positioned as the bottom of the screen.
        /// </summary>
        Bottom,
    }
}
