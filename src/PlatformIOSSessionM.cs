/*
 * iOS platform built on the SessionM base. Its constructor builds a mapping from store item ids to
 * iOS product ids. The game-page and more-games buttons open App Store links, and the ad ids come
 * from PrepareAdsData.
 */
using Api.Billing;
using UnityEngine;

public class PlatformIOSSessionM : BasePlatformWithSessionM
{
    private const string GameUrl = "itms-apps://itunes.apple.com/us/app/ducks-inferno-mpoints/id1047560732";

    public PlatformIOSSessionM()
    {
        var mapping = new InAppsMapping();
        mapping.AddMapping("small_pack", "di_mp_small_pack");
        mapping.AddMapping("big_pack", "di_mp_big_pack");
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

    protected override InitAdsData PrepareAdsData()
    {
        // Only the banner, interstitial and video ids are set; AppoDealId stays empty.
        return new InitAdsData
        {
            AdmobBannderId = "YOUR_ADMOB_BANNER_ID",
            AdmobInterstitialId = "YOUR_ADMOB_INTERSTITIAL_ID",
            AdColonyAppId = "YOUR_ADCOLONY_APP_ID",
            AdColonyZoneId = "YOUR_ADCOLONY_ZONE_ID"
        };
    }
}
