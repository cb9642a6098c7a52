/*
 * Platform contract for loading native custom-template ads: LoadAd sends a request, and the result
 * arrives through one of the two events.
 */
using System;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This class supports repeatedly loading specified types of native express ads.
    public interface IAdLoaderClient
    {
        /// <summary>
        /// Raised when a request does not produce an ad.
        /// </summary>
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        /// <summary>
        /// Raised when an ad request successfully loaded an NativeCustomTemplateAd.
        /// </summary>
        event EventHandler<CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Load an app ad.
        void LoadAd(AdRequest request);
    }
}
