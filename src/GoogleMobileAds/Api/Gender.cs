namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Describes the gender of the user.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Unknown user.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male user.
        /// </summary>
        Male,

        /// <summary>
        /// Female user.
        /// </summary>
        Female
    }
}
