/*
 * Platform contract behind a banner ad. The game creates a banner view at an anchored or pixel
 * position, loads a request into it, shows or hides it, and finally destroys it. The native side
 * reports load, failure, opening, closing and leaving the app through the events.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;

namespace GoogleMobileAds.Common
{
    // This class supports client callback events.
    // When implementing this interface in your client, you should return events when
    // they are fired by the third-party network.
    public interface IBannerClient
    {
        #region Client_events

        // These events are triggered when banner ads are received, fail to load,
        // are clicked, opened, or closed.
        event EventHandler<EventArgs> OnAdLoaded;
        event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        event EventHandler<EventArgs> OnAdOpening;
        event EventHandler<EventArgs> OnAdClosed;
        /// <summary>
        /// Raised when interacting with the ad takes the user out of the app.
        /// </summary>
        event EventHandler<EventArgs> OnAdLeavingApplication;

        #endregion

        #region Client_methods

        // Methods called by the game to show and hide the banner ad.
        void CreateBannerView(string adUnitId, AdSize adSize, AdPosition position);
        /// <summary>
        /// Places the banner at explicit x and y coordinates instead of an AdPosition anchor.
        /// </summary>
        void CreateBannerView(string adUnitId, AdSize adSize, int x, int y);
        void LoadAd(AdRequest request);
        void ShowBannerView();
        void HideBannerView();
        void DestroyBannerView();

        #endregion
    }
}
