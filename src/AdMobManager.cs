using UnityEngine;

/// <summary>
/// AdMob banner and interstitial. The SDK is not part of this build: each call prints what was
/// asked, and no interstitial is ever loaded, as on a device without network.
/// </summary>
public class AdMobManager : CommonAdsManager
{
    private readonly string _bannerId;
    private readonly string _interstitialId;

    public AdMobManager(string bannerId, string interstitialId)
    {
        _bannerId = bannerId;
        _interstitialId = interstitialId;
        Debug.Log("AdMob: init banner " + _bannerId + ", interstitial " + _interstitialId);
    }

    public override void ShowBanner()
    {
        Debug.Log("AdMob: show banner " + _bannerId);
    }

    public override void HideBanner()
    {
        Debug.Log("AdMob: hide banner " + _bannerId);
    }

    public override bool ShowInterstitial()
    {
        Debug.Log("AdMob: interstitial requested " + _interstitialId + ", not loaded");
        return false;
    }

    public override bool ShowVideoInterstitial()
    {
        Debug.Log("AdMob: video interstitial requested " + _interstitialId + ", not loaded");
        return false;
    }
}
