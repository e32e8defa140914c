namespace garlavio.ad
{
    /// <summary>
    /// The game's ad layer over its one provider, AdMobHelper.
    /// </summary>
    public static class AdsMaster
    {
        static OnDataFetched<bool> rewardCallback;

        public static bool HasReward()
        {
            return AdMobHelper.instance != null && AdMobHelper.instance.rewardBasedVideo.IsLoaded();
        }

        /// <summary>
        /// Plays the rewarded video; the callback gets true once it has rewarded.
        /// </summary>
        public static void ShowReward(OnDataFetched<bool> callback)
        {
            rewardCallback = callback;
            AdMobHelper.instance.PlayAdToMoney();
        }

        /// <summary>
        /// AdMobHelper hands the reward on to the ShowReward call waiting for it.
        /// </summary>
        public static void Rewarded()
        {
            OnDataFetched<bool> callback = rewardCallback;
            rewardCallback = null;
            if (callback != null)
            {
                callback(true);
            }
        }

        public static void ShowInterstitial(InterstitialCallBack callback, string placement)
        {
            AdMobHelper.instance.RequestAD(true);
            if (callback != null)
            {
                callback(ShowAdResult.Shown);
            }
        }
    }
}
