/*
 * Wraps Google Mobile Ads in one object that persists across scenes. Start keeps only the first
 * instance and fills in the ad unit ids. It then hooks the reward callback, initializes the SDK,
 * creates a bottom banner and preloads a rewarded video. Because bannerView and rewardBasedVideo
 * are set in Start, every other method depends on Start having run, and ShowAD also needs an
 * earlier RequestAD call to create interstitial. After a reward, the helper notifies
 * garlavio.ad.AdsMaster and loads the next video.
 */
using UnityEngine;
using System;
using GoogleMobileAds.Api;

public class AdMobHelper : MonoBehaviour
{
    
    public string appId;
    public string adBlock;
    public string banner;
    public string adBlockTest;
    public string rewardedVideo;
    public InterstitialAd interstitial;
    public RewardBasedVideoAd rewardBasedVideo;
    public BannerView bannerView;

    public static AdMobHelper instance;

    public void Start()
    {
        // A later copy destroys its own game object, so the static instance always points at the
        // first one.
        if (AdMobHelper.instance != null)
        {
            Destroy(this.gameObject);
            return;
        }

        instance = this;
        DontDestroyOnLoad(this);

        appId = "YOUR_ADMOB_APP_ID";
        adBlock = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        adBlockTest = "YOUR_TEST_INTERSTITIAL_AD_UNIT_ID";
        banner = "YOUR_BANNER_AD_UNIT_ID";
        rewardedVideo = "YOUR_REWARDED_VIDEO_AD_UNIT_ID";

        rewardBasedVideo = RewardBasedVideoAd.Instance;
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;

        // The reward handler is attached before the SDK starts and before the first load, so the
        // first rewarded video already reports back.
        MobileAds.Initialize(appId);

        bannerView = new BannerView(banner, AdSize.Banner , 
                    AdPosition.Bottom);

        RequestBasedVideo();
    }

    public void RequestAD(bool autoshow)
    {
        Debug.Log("Request ad");

        // Each call replaces interstitial with a new ad object; handlers attached to an earlier
        // object stay on that object.
        interstitial = new InterstitialAd(adBlock);
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);

        if (autoshow)
        {
            // With autoshow, the ad is shown as soon as it loads and is destroyed once the user
            // closes it.
            interstitial.OnAdLoaded += (sender, e) =>
            {
                interstitial.Show();
            };
            interstitial.OnAdClosed += Interstitial_OnAdClosed;
        }
    }

    public void RequestBasedVideo()
    {
        rewardBasedVideo.LoadAd(new AdRequest.Builder().Build(), rewardedVideo);
    }

    private void Interstitial_OnAdClosed(object sender, EventArgs e)
    {
        interstitial.Destroy();
    }

    public void RequestBanner(bool autoshow)
    {
        Debug.Log("Request banner");
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);

        if (autoshow)
        {
            bannerView.OnAdLoaded += (sender, e) =>
            {
                Debug.Log("Show banner");
                bannerView.Show();
            };
        }
    }

    public void ShowBanner()
    {
        bannerView.Show();
    }

    public void ShowAD()
    {
        Debug.Log("Show ad");
        interstitial.Show();
    }

    public void HideBanner()
    {
        Debug.Log("Hide banner");
        bannerView.Hide();
    }

    public void PlayAdToMoney()
    {
        rewardBasedVideo.Show();
    }

    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        garlavio.ad.AdsMaster.Rewarded();
        // Reloading here keeps a video ready for the next PlayAdToMoney call.
        RequestBasedVideo();
    }
    
}
