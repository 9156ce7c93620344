/// <summary>
/// Full-screen ads. A video ad (the rewarded kind: resurrection, free gold) tries the ad network's
/// video, then AdColony; otherwise a plain interstitial is asked of the ad network.
/// </summary>
public static class InterstitialAdManager
{
    /// <summary>
    /// True when an ad was shown. Every caller passes fallbackToInterstitial false, so a video that
    /// can't be shown is not replaced.
    /// </summary>
    public static bool ShowAd(bool video, bool fallbackToInterstitial)
    {
        if (!video)
        {
            return CommonAdsManager.Instance.ShowInterstitial();
        }
        return CommonAdsManager.Instance.ShowVideoInterstitial() || VideoAdManager.ShowAd();
    }
}
