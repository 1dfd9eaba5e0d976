namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Native ad types enumeration.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Native ad with custom template.
        /// </summary>
        CustomTemplate,
    }
}
