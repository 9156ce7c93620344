/*
 * Base class for platform-specific services: billing, achievements, gifts, ads and external links.
 * The Instance getter lazily builds one concrete platform object, hands its achievement system to
 * Achievements and initialises ads before returning it. AchivSystem always goes through Instance.
 * Init forwards to OnInit only on its first call. Gold per meter is fixed at 2.5 for every
 * platform.
 */
using System;
using Api.Analytics;
using Api.Billing;
using Api.Facebook;
using UnityEngine;

public abstract class IPlatform
{
    private static IPlatform _instance;
    private bool _initialized = false;

    public static IPlatform Instance
    {
        get
        {
            if (_instance == null)
            {
                CreateInstance();
            }
            return _instance;
        }
    }

    public static IAchievementSystem AchivSystem
    {
        get
        {
            return Instance.GetAchievementSystem();
        }
    }

    private static void CreateInstance()
    {
        _instance = new AndroidPlatformMivaTro();

        Debug.Log("Platform created: " + _instance.GetType());
        // The achievement system is fetched from the new instance here, so GetAchievementSystem
        // must already work before Init has run.
        Achievements.Init(_instance.GetAchievementSystem());
        _instance.InitAds();
    }

    public void Init(InitData data)
    {
        // Later calls are ignored, even when they pass different data.
        if (!_initialized)
        {
            _initialized = true;
            OnInit(data);
        }
    }

    protected abstract void OnInit(InitData data);

    protected abstract InitAdsData PrepareAdsData();

    public abstract void BuyItem(string itemId);

    public abstract IAchievementSystem GetAchievementSystem();

    public abstract void OpenGifts();

    public abstract int NumGifts { get;}

    public abstract void MoreGames();

    public virtual bool IsMobile()
    {
        return true;
    }

    public virtual void ShowWarningNoAds(Action onClose = null)
    {
        MessagePopup.ShowInfo("Advertisement", "Sorry but ads are not available at the moment.\nPlease check your internet connection or try again later.", onClose);
    }

    public float MetersToGoldFactor()
    {
        return 2.5f;
    }

    public abstract void OpenGamePage();

    public virtual void OnSceneStarted(MonoBehaviour sceneBehaviour)
    {

    }

    protected virtual void InitAds()
    {
        Log.Info("InitAds");
        // The ids from PrepareAdsData feed the video ad manager and the banner and interstitial
        // manager.
        var data = PrepareAdsData();
        VideoAdManager.Init(data.AdColonyAppId, data.AdColonyZoneId);
        CommonAdsManager.Init(new AdMobManager(data.AdmobBannderId, data.AdmobInterstitialId));
    }

    public virtual void OpenExternalUrl(string url)
    {
        Application.OpenURL(url);
    }

    /// <summary>
    /// Holds ad network ids; any id a platform leaves unset stays an empty string.
    /// </summary>
    protected class InitAdsData
    {
        public string AdmobBannderId = string.Empty;
        public string AdmobInterstitialId = string.Empty;
        public string AdColonyAppId = string.Empty;
        public string AdColonyZoneId = string.Empty;
        public string AppoDealId = string.Empty;
    }
}
