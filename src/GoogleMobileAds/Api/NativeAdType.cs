/*
 * Native ad formats an ad loader can request; custom templates are the only kind.
 */
namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        /// <summary>
        /// Indicates a native ad with a custom template.
        /// </summary>
        CustomTemplate,
    }
}
