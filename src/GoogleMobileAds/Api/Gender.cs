namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown is declared first, so it is the default value, 0.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male
        /// </summary>
        Male,

        /// <summary>
        /// Female
        /// </summary>
        Female,
    }
}
