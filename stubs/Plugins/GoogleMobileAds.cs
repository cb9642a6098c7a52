// Stand-in for the Google Mobile Ads SDK's types that the game lacks. No network: a rewarded
// video or interstitial is loaded as soon as it is asked for, and showing it raises the SDK's
// events in order at once; the banner prints its state.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public Builder AddTestDevice(string deviceId) => this;
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public AdSize(int width, int height) { }
        public static readonly AdSize SmartBanner = new AdSize(-1, -2);
    }

    public class Reward : EventArgs { }
    public class AdFailedToLoadEventArgs : EventArgs { }
    public class CustomNativeEventArgs : EventArgs { }

    /// <summary>A rewarded video or interstitial: loaded when asked; Show unloads it and raises its events in order.</summary>
    public abstract class FullScreenAd
    {
        bool loaded;

        public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        protected void Load()
        {
            loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() => loaded;

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            OnAdOpening?.Invoke(this, EventArgs.Empty);
            Play();
            OnAdClosed?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void Play() { }
    }

    public class RewardBasedVideoAd : FullScreenAd
    {
        static RewardBasedVideoAd instance;

        static RewardBasedVideoAd() { Engine.Resetting += () => instance = null; }

        public static RewardBasedVideoAd Instance => instance ?? (instance = new RewardBasedVideoAd());

        public event EventHandler<EventArgs> OnAdStarted, OnAdLeavingApplication;
        public event EventHandler<Reward> OnAdRewarded;

        public void LoadAd(AdRequest request, string adUnitId) => Load();

        protected override void Play()
        {
            OnAdStarted?.Invoke(this, EventArgs.Empty);
            OnAdRewarded?.Invoke(this, new Reward());
        }
    }

    public class InterstitialAd : FullScreenAd
    {
        public InterstitialAd(string adUnitId) { }

        public void LoadAd(AdRequest request) => Load();
    }

    public class BannerView
    {
        static BannerView() { Engine.Resetting += () => State = "none"; }

        /// <summary>The banner's state for the host to show: none, loaded, shown, hidden or destroyed.</summary>
        public static string State { get; private set; } = "none";

        // The position is the game's AdPosition value; it is only printed.
        readonly string where;

        public BannerView(string adUnitId, AdSize adSize, Enum position) { where = position.ToString(); }

        public void LoadAd(AdRequest request) => Set("loaded");
        public void Show() => Set("shown");
        public void Hide() => Set("hidden");
        public void Destroy() => Set("destroyed");

        void Set(string state)
        {
            State = state;
            Console.WriteLine("[Banner] " + state + " (" + where + ")");
        }
    }
}
