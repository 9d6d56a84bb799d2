namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Unknown comes first, so a default Gender value is Unknown.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Gender is unknown.
        /// </summary>
        Unknown,

        /// <summary>
        /// Gender is male.
        /// </summary>
        Male,

        /// <summary>
        /// Gender is female.
        /// </summary>
        Female,
    }
}
