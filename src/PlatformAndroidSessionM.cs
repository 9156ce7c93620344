/*
 * Android SessionM variant. It takes achievements and gifts from BasePlatformWithSessionM, makes
 * purchases through an AndroidInAppBilling created at construction, and uses its own store page.
 */
using UnityEngine;

public class PlatformAndroidSessionM : BasePlatformWithSessionM
{
    public const string GameUrl = "http://play.google.com/store/apps/details?id=com.mivatro.DucksInfernoSessionM";
    private const string BillingKey = "GOOGLE_PLAY_LICENSE_KEY_PLACEHOLDER";

    private AndroidInAppBilling _billing;

    public PlatformAndroidSessionM()
    {
        // Billing starts here, so BuyItem is refused with a popup until the inventory query
        // succeeds.
        _billing = new AndroidInAppBilling(BillingKey);
    }

    public override void BuyItem(string itemId)
    {
        _billing.BuyItem(itemId);
    }


    public override void MoreGames()
    {
        OpenExternalUrl("https://play.google.com/store/apps/developer?id=MivaTro+Games");
    }

    public override void OpenGamePage()
    {
        OpenExternalUrl(GameUrl);
    }

    protected override IPlatform.InitAdsData PrepareAdsData()
    {
        return new IPlatform.InitAdsData
        {
            AdmobBannderId = "ADMOB_BANNER_ID_PLACEHOLDER",
            AdmobInterstitialId = "ADMOB_INTERSTITIAL_ID_PLACEHOLDER",
            AdColonyAppId = "ADCOLONY_APP_ID_PLACEHOLDER",
            AdColonyZoneId = "ADCOLONY_ZONE_ID_PLACEHOLDER"
        };
    }
}
