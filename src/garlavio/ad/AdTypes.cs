/*
 * Enums and a delegate for the ad layer: ad actions, ad and banner kinds, profile modes, provider
 * ids, and the ShowAdResult passed to an InterstitialCallBack after a show attempt, which is Shown
 * or one of three other outcomes.
 */
using UnityEngine;

namespace garlavio.ad
{
    internal enum Action
    {
        ShowInterstitial,
        ShowBanner,
        HideBanner
    }

    public enum AdType
    {
        Interstitial,
        Rewarded,
        Banner
    }

    public enum BannerSize
    {
        Banner,
        MediumRectangle,
        IABBanner,
        Leaderboard,
        Smart
    }

    public delegate void InterstitialCallBack(ShowAdResult result);

    public enum ProfileMode
    {
        Priority,
        Sequence,
        Random
    }

    [SerializeField]
    public enum ProviderID
    {
        Admob,
        FbAd,
        UnityAd,
        Vungle,
        ChartBoost
    }

    public enum ShowAdResult
    {
        Shown,
        NoInternet,
        NoAds,
        SkipByOther
    }
}
