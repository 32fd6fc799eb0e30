namespace GoogleMobileAds.Api {
    /// <summary>
    /// User gender.
    /// </summary>
    public enum Gender {
        /// <summary>
        /// Unknown gender.
        /// </summary>
        Unknown,

        /// <summary>
        /// Male gender.
        /// </summary>
        Male,

        /// <summary>
        /// Female gender.
        /// </summary>
        Female,
    }
}
