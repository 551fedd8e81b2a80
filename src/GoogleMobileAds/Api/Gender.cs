namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the options for targeting ads using the publisher provided gender.
    /// </summary>
	public enum Gender
    {
        /// <summary>
        /// Set to 0, so an unset Gender field reads as Unknown.
        /// </summary>
        Unknown = 0,
        Male,
        Female
    }
}
