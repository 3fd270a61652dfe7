namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The gender constants which can be used when making an <see cref="GoogleMobileAds.Api.AdRequest"/>.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Used to set the "unknown" gender on an <see cref="GoogleMobileAds.Api.AdRequest"/>.
        /// </summary>
        Unknown,

        /// <summary>
        /// Used to set the "male" gender on an <see cref="GoogleMobileAds.Api.AdRequest"/>.
        /// </summary>
        Male,

        /// <summary>
        /// Used to set the "female" gender on an <see cref="GoogleMobileAds.Api.AdRequest"/>.
        /// </summary>
        Female
    }
}
