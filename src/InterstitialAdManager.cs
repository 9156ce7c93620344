/// <summary>
/// Full-screen ads. A video ad (the rewarded kind: resurrection, free gold) tries the ad network's
/// video, then AdColony; otherwise a plain interstitial is asked of the ad network.
/// </summary>
public static class InterstitialAdManager
{
    /// <summary>
    /// True when an ad was shown. With fallbackToInterstitial, a video that can't be shown is
    /// replaced by an interstitial.
    /// </summary>
    public static bool ShowAd(bool video, bool fallbackToInterstitial)
    {
        if (!video)
        {
            return CommonAdsManager.Instance.ShowInterstitial();
        }
        if (CommonAdsManager.Instance.ShowVideoInterstitial() || VideoAdManager.ShowAd())
        {
            return true;
        }
        return fallbackToInterstitial && CommonAdsManager.Instance.ShowInterstitial();
    }
}
