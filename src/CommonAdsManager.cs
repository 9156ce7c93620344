/// <summary>
/// The ad network the platform chose in InitAds (banner and interstitials), reached through
/// Instance.
/// </summary>
public abstract class CommonAdsManager
{
    private static CommonAdsManager _instance;

    public static CommonAdsManager Instance
    {
        get { return _instance; }
    }

    public static void Init(CommonAdsManager manager)
    {
        _instance = manager;
    }

    public abstract void ShowBanner();

    public abstract void HideBanner();

    /// <summary>
    /// False when no interstitial was shown.
    /// </summary>
    public abstract bool ShowInterstitial();

    public abstract bool ShowVideoInterstitial();
}
