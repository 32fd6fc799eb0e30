namespace GoogleMobileAds.Api {
    /// <summary>
    /// Ad position on the screen.
    /// </summary>
    public enum AdPosition {
        /// <summary>
        /// Auto placed on the top of the screen.
        /// </summary>
        Top = 0,

        /// <summary>
        /// Auto placed on the bottom of the screen.
        /// </summary>
        Bottom = 1,
    }
}
