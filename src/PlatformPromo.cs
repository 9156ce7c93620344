/*
 * Desktop and web promo platforms without purchases or real ads. Buying an item or asking for ads
 * opens a popup whose buttons send the player to the mobile store pages. Ad setup installs
 * PromoAdsManager, which shows the store-links overlay in place of a banner and reports
 * interstitials as unavailable. The web variant opens links in a new browser tab through
 * JavaScript.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlatformPromoVersion : BasePlatformMivaTro
{
    protected override InitAdsData PrepareAdsData()
    {
        return new InitAdsData();
    }

    public override bool IsMobile()
    {
        return false;
    }

    protected override void InitAds()
    {
        // Replaces the base ad setup entirely, so no video ad manager is initialised.
        CommonAdsManager.Init(new PromoAdsManager());
    }

    public override void BuyItem(string itemId)
    {
        var caption = "Warning!";
        var text = "Purchases are only available in a mobile version";
        var list = new List<ButtonInfo>();
        list.Add(new ButtonInfo("iPhone", () =>
        {
            OpenExternalUrl("http://itunes.apple.com/us/app/ducks-inferno/id987986484");
        }));
        list.Add(new ButtonInfo("Android", () =>
        {
            OpenExternalUrl("http://play.google.com/store/apps/details?id=com.mivatro.DucksInferno");
        }));

        MessagePopup.Show(caption, text, list);
    }

    public override void MoreGames()
    {
        OpenExternalUrl("http://games-studio.example");
    }

    public override void OpenGamePage()
    {
        OpenExternalUrl("http://games-studio.example");
    }

    public override void ShowWarningNoAds(Action onClose = null)
    {
        var caption = "Warning!";
        var text = "Ads are only available in a mobile version";
        var list = new List<ButtonInfo>();
        list.Add(new ButtonInfo("iPhone", () =>
        {
            OpenUrl("http://itunes.apple.com/us/app/ducks-inferno/id987986484", onClose);
        }));
        list.Add(new ButtonInfo("Android", () =>
        {
            OpenUrl("http://play.google.com/store/apps/details?id=com.mivatro.DucksInferno", onClose);
        }));

        MessagePopup.Show(caption, text, list);
    }

    private void OpenUrl(string url, Action onClose)
    {
        OpenExternalUrl(url);
        // onClose runs only after a store button is pressed, right after the link opens.
        if (onClose != null) onClose();
    }
}

public class PlatformWebPromo : PlatformPromoVersion
{
    public override void OpenExternalUrl(string url)
    {
        // Backslashes are doubled before quotes are escaped, so the URL stays one JavaScript
        // string literal; a null URL becomes an empty one.
        var safeUrl = (url ?? string.Empty).Replace("\\", "\\\\").Replace("'", "\\'");
        Application.ExternalEval("window.open('" + safeUrl + "','_blank')");
    }
}

public class PromoAdsManager : CommonAdsManager
{
    private GameObject _links;

    public override void ShowBanner()
    {
        // Any previous overlay is destroyed first, so repeated calls leave only one set of links.
        DestroyLinks();
        _links = MobilePromoLinksBehaviour.Create();
    }

    public override void HideBanner()
    {
        DestroyLinks();
    }

    public override bool ShowInterstitial()
    {
        return false;
    }

    public override bool ShowVideoInterstitial()
    {
        return false;
    }

    private void DestroyLinks()
    {
        // Unity's overloaded bool test also treats an already destroyed object as absent.
        if (_links)
        {
            UnityEngine.Object.Destroy(_links);
            _links = null;
        }
    }
}
