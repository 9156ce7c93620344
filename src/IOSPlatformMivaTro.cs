/*
 * iOS variant of the MivaTro platform. Store links use the itms-apps scheme, and HttpGameUrl is an
 * http form of the game page. Ads get Admob and AdColony ids but no Appodeal key.
 */
using UnityEngine;

internal class IOSPlatformMivaTro : BasePlatformMivaTro
{
    private const string GameUrl = "itms-apps://itunes.apple.com/us/app/ducks-inferno/id000000000";
    /// <summary>
    /// Public http form of the same store page.
    /// </summary>
    public const string HttpGameUrl = "http://itunes.apple.com/us/app/ducks-inferno/id000000000";


    public IOSPlatformMivaTro()
    {
        InAppsMapping mapping = new InAppsMapping();
        mapping.AddMapping("small_pack", "small_pack");
        mapping.AddMapping("big_pack", "big_pack");
    }

    public override void BuyItem(string itemId)
    {
    }

    public override void MoreGames()
    {
        OpenExternalUrl("itms-apps://itunes.apple.com/us/artist/example-developer/id000000000");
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
