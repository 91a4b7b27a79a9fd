namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The gender specified for a given ad request.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Specifies that the gender is unknown.
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Specifies that it's a male user.
        /// </summary>
        Male = 1,

        /// <summary>
        /// Specifies that it's a female user.
        /// </summary>
        Female = 2,
    }
}
