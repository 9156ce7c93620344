/*
 * Connects the game's purchases to the Google Play billing plugin through its events. The
 * constructor subscribes every handler and then starts the plugin with the license key. Once
 * billing is reported as supported, the inventory is queried for all BillingItems ids. A
 * successful query clears the error flag, restores owned non-consumables and consumes owned
 * consumables. BuyItem records the id in a queue before starting a purchase, and a purchase
 * success is only acted on if its id is still queued. Consumables are reported to BillingHandler
 * after the consume succeeds, not at purchase time.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class AndroidInAppBilling
{
    /// <summary>
    /// Starts true, so BuyItem shows the "not initialized" popup until an inventory query succeeds;
    /// a failed query or unsupported billing sets it back.
    /// </summary>
    private bool _error = true;
    /// <summary>
    /// Ids of purchases started by BuyItem; buying the same id twice adds two entries, and each
    /// success event removes only one.
    /// </summary>
    private readonly List<string> _queue = new List<string>();

    public AndroidInAppBilling(string key)
    {
        // Handlers are attached before init, so the billing-supported event that starts the
        // inventory query reaches a subscriber.
        GoogleIABManager.purchaseSucceededEvent += GoogleIabManagerOnPurchaseSucceededEvent;
        GoogleIABManager.purchaseFailedEvent += GoogleIabManagerOnPurchaseFailedEvent;
        GoogleIABManager.billingSupportedEvent += GoogleIabManagerOnBillingSupportedEvent;
        GoogleIABManager.billingNotSupportedEvent += GoogleIabManagerOnBillingNotSupportedEvent;
        GoogleIABManager.queryInventoryFailedEvent += GoogleIabManagerOnQueryInventoryFailedEvent;
        GoogleIABManager.queryInventorySucceededEvent += GoogleIabManagerOnQueryInventorySucceededEvent;
        GoogleIABManager.consumePurchaseFailedEvent += GoogleIabManagerOnConsumePurchaseFailedEvent;
        GoogleIABManager.consumePurchaseSucceededEvent += GoogleIabManagerOnConsumePurchaseSucceededEvent;

        GoogleIAB.enableLogging(Debug.isDebugBuild);
        GoogleIAB.init(key);
    }

    private void GoogleIabManagerOnConsumePurchaseSucceededEvent(GooglePurchase googlePurchase)
    {
        // Consumable purchases are granted here, after the consume step at the purchase handler;
        // non-consumables are granted there directly.
        BillingHandler.OnItemPurchased(googlePurchase.productId);
    }

    private void GoogleIabManagerOnConsumePurchaseFailedEvent(string s)
    {
        Debug.Log("consumpion error: " + s);
        MessagePopup.ShowInfo("Error", "Could not buy the item!\nPlease check your bank card info or internet connection.");
    }

    private void GoogleIabManagerOnQueryInventorySucceededEvent(List<GooglePurchase> googlePurchases, List<GoogleSkuInfo> googleSkuInfos)
    {
        Debug.Log("============= IAB INVENTORY ===============");
        Debug.Log("purchases list: ");
        var consumePurchases = new List<string>();
        // Every owned product id is used as a key into this collection, so an id missing from
        // BillingItems fails the lookup below.
        var itemsInfo = BillingItems.All();
        foreach (var googlePurchase in googlePurchases)
        {
            Debug.Log("... item:");
            Debug.Log(googlePurchase);
            if (itemsInfo[googlePurchase.productId].Consumable)
            {
                consumePurchases.Add(googlePurchase.productId);
            }
            else
            {
                BillingHandler.OnItemRestore(googlePurchase.productId);
            }
        }

        // Consume is only requested when at least one consumable is owned.
        if (consumePurchases.Count > 0)
        {
            Debug.Log("... consume products: " + consumePurchases);
            GoogleIAB.consumeProducts(consumePurchases.ToArray());
        }

        Debug.Log("skus info list: ");
        foreach (var googleSkuInfo in googleSkuInfos)
        {
            Debug.Log("... item:");
            Debug.Log(googleSkuInfo);
        }
        Debug.Log("============= IAB INVENTORY ===============");

        // Only a successful inventory query enables buying.
        _error = false;
    }

    private void GoogleIabManagerOnQueryInventoryFailedEvent(string s)
    {
        Debug.Log("can't query inventory: " + s);
        _error = true;
    }

    private void GoogleIabManagerOnBillingNotSupportedEvent(string s)
    {
        Debug.Log("billing not suppoted: " + s);
        _error = true;
    }

    private void GoogleIabManagerOnBillingSupportedEvent()
    {
        Debug.Log("billing supported");
        // The query covers every known product id; its results arrive in the inventory success or
        // failure handler.
        GoogleIAB.queryInventory(BillingItems.All().Keys.ToArray());
    }

    private void GoogleIabManagerOnPurchaseSucceededEvent(GooglePurchase googlePurchase)
    {
        Debug.Log("OnPurchased: " + googlePurchase.purchaseState);
        // Null means this id was not queued by BuyItem, so the event is ignored without granting,
        // cancelling or refunding anything.
        var productId = RemoveItem(googlePurchase.productId);
        if (productId == null)
        {
            return;
        }
        if (googlePurchase.purchaseState == GooglePurchase.GooglePurchaseState.Purchased)
        {
            if (BillingItems.All()[googlePurchase.productId].Consumable)
            {
                // Granting waits for the consume-success event.
                GoogleIAB.consumeProduct(googlePurchase.productId);
            }
            else
            {
                BillingHandler.OnItemPurchased(googlePurchase.productId);
            }
        }
        else if (googlePurchase.purchaseState == GooglePurchase.GooglePurchaseState.Canceled)
        {
            BillingHandler.OnItemCanceled(productId);
        }
        else if (googlePurchase.purchaseState == GooglePurchase.GooglePurchaseState.Refunded)
        {
            BillingHandler.OnItemRefunded(productId);
        }
    }

    private void GoogleIabManagerOnPurchaseFailedEvent(string s, int i)
    {
        Debug.Log("purchase error: " + s);
        MessagePopup.ShowInfo("Error", "Could not buy the item!\nPlease check your bank card info or internet connection.");
    }

    public void BuyItem(string itemId)
    {
        if (_error)
        {
            MessagePopup.ShowInfo("Error", "Billing system not initialized!");
        }
        else
        {
            _queue.Add(itemId);
            GoogleIAB.purchaseProduct(itemId);            
        }
    }

    /// <summary>
    /// Returns the id when one queued occurrence was removed, otherwise null.
    /// </summary>
    private string RemoveItem(string itemId)
    {
        if (_queue.Remove(itemId))
        {
            return itemId;
        }
        return null;
    }
}
