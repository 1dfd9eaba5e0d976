namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Positions.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top.
        /// </summary>
        Top,

        /// <summary>
        /// Bottom.
        /// </summary>
        Bottom,

        /// <summary>
        /// Top left corner.
        /// </summary>
        TopLeft,

        /// <summary>
        /// Top right corner.
        /// </summary>
        TopRight,

        /// <summary>
        /// Bottom left corner.
        /// </summary>
        BottomLeft,

        /// <summary>
        /// Bottom right corner.
        /// </summary>
        BottomRight,

        /// <summary>
        /// Center.
        /// </summary>
        Center
    }
}
