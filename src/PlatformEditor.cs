/*
 * Platform used in the editor. Purchases succeed or get canceled at random with even odds,
 * store-link buttons show a not-implemented popup, and ads get empty ids.
 */
using UnityEngine;

public class PlatformEditor : BasePlatformMivaTro
{
    public override void BuyItem(string itemId)
    {
        if (Random.value > 0.5f)
        {
            BillingHandler.OnItemPurchased(itemId);
        }
        else
        {
            BillingHandler.OnItemCanceled(itemId);
        }
    }

    public override void MoreGames()
    {
        MessagePopup.ShowInfo("Editor", "Not implemented!");
    }

    public override void OpenGamePage()
    {
        MessagePopup.ShowInfo("Editor", "Not implemented!");
    }

    protected override InitAdsData PrepareAdsData()
    {
        return new InitAdsData();
    }
}
