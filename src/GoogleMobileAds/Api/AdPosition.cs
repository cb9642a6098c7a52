/*
 * Anchor positions for banner ads, passed to IBannerClient.CreateBannerView together with the ad
 * size.
 */
namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Display positions for ad UI.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top-of-screen, horizontally centered.
        /// </summary>
        Top,

        /// <summary>
        /// Bottom-of-screen, horizontally centered.
        /// </summary>
        Bottom,

        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        Center
    }
}
