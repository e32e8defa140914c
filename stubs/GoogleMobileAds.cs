// Stand-in for the Google Mobile Ads SDK: no ad network. LoadAd marks an ad loaded and raises
// OnAdLoaded at the next frame, as the SDK's callbacks come later; Show of a loaded ad plays it at
// once (a rewarded video rewards, then closes, and is spent); Show of an ad not loaded does nothing.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class Reward : EventArgs { }
    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }

    /// <summary>What the three ad kinds share: loading, and the load event.</summary>
    public abstract class LoadableAd
    {
        protected bool loaded;
        public event EventHandler<EventArgs> OnAdLoaded;
        public bool IsLoaded() { return loaded; }

        protected void Load()
        {
            Host.Later(() =>
            {
                loaded = true;
                if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
            });
        }
    }

    public class BannerView : LoadableAd
    {
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { }

        /// <summary>Whether the banner is on screen.</summary>
        public bool IsShown { get; private set; }

        public void LoadAd(AdRequest request) { Load(); }
        public void Show() { IsShown = true; }
        public void Hide() { IsShown = false; }
    }

    public class InterstitialAd : LoadableAd
    {
        public event EventHandler<EventArgs> OnAdClosed;
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) { Load(); }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }

        public void Destroy() { loaded = false; }
    }

    public class RewardBasedVideoAd : LoadableAd
    {
        public static RewardBasedVideoAd Instance { get; private set; } = new RewardBasedVideoAd();
        internal static void Reset() { Instance = new RewardBasedVideoAd(); }
        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;
        public void LoadAd(AdRequest request, string adUnitId) { Load(); }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }
}
