namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The type of native ad.
    /// </summary>
    public enum NativeAdType
    {
        /// <summary>
        /// Gets a native custom template ad.
        /// </summary>
        CustomTemplate = 0,
    }
}
