// Stand-in for the Google in-app billing plugin (GoogleIAB, GoogleIABManager, GooglePurchase, GoogleSkuInfo):
// a plain store on a device without a store. init reports billing supported, queryInventory succeeds with no
// purchases, purchaseProduct answers unpaid (purchase failed). Events are raised synchronously from the calls.
// Only a test's own call to GoogleIABTestHooks can make it answer paid.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
    public enum GooglePurchaseState
    {
        Purchased,
        Canceled,
        Refunded
    }

    internal GooglePurchase(string productId, GooglePurchaseState purchaseState)
    {
        this.productId = productId;
        this.purchaseState = purchaseState;
    }

    public string productId { get; private set; }
    public GooglePurchaseState purchaseState { get; private set; }

    public override string ToString()
    {
        return "<GooglePurchase> productId: " + productId + ", purchaseState: " + purchaseState;
    }
}

public class GoogleSkuInfo
{
}

public static class GoogleIABManager
{
    public static event Action billingSupportedEvent;
    public static event Action<string> billingNotSupportedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string, int> purchaseFailedEvent;
    public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
    public static event Action<string> consumePurchaseFailedEvent;

    internal static void RaiseBillingSupported() => billingSupportedEvent?.Invoke();
    internal static void RaiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) => queryInventorySucceededEvent?.Invoke(purchases, skus);
    internal static void RaisePurchaseSucceeded(GooglePurchase purchase) => purchaseSucceededEvent?.Invoke(purchase);
    internal static void RaisePurchaseFailed(string error, int response) => purchaseFailedEvent?.Invoke(error, response);
    internal static void RaiseConsumeSucceeded(GooglePurchase purchase) => consumePurchaseSucceededEvent?.Invoke(purchase);
    internal static void RaiseConsumeFailed(string error) => consumePurchaseFailedEvent?.Invoke(error);
}

public static class GoogleIAB
{
    // BILLING_RESPONSE_RESULT_ERROR.
    private const int ResponseError = 6;

    // Set only by GoogleIABTestHooks (tests). The stand-in answers unpaid otherwise.
    internal static bool answerPaid;
    internal static GooglePurchase.GooglePurchaseState answerState = GooglePurchase.GooglePurchaseState.Purchased;
    // Purchases the store holds for this user: reported by queryInventory, removed when consumed.
    internal static readonly List<GooglePurchase> owned = new List<GooglePurchase>();

    public static void enableLogging(bool shouldEnable)
    {
        Debug.Log("GoogleIAB: enableLogging " + shouldEnable);
    }

    public static void init(string publicKey)
    {
        Debug.Log("GoogleIAB: init (key of " + (publicKey == null ? 0 : publicKey.Length) + " chars), billing stand-in");
        GoogleIABManager.RaiseBillingSupported();
    }

    public static void queryInventory(string[] skus)
    {
        Debug.Log("GoogleIAB: queryInventory " + string.Join(", ", skus) + " -> " + owned.Count + " purchase(s)");
        GoogleIABManager.RaiseQueryInventorySucceeded(new List<GooglePurchase>(owned), new List<GoogleSkuInfo>());
    }

    public static void purchaseProduct(string sku)
    {
        Debug.Log("GoogleIAB: purchaseProduct " + sku);
        if (!answerPaid)
        {
            GoogleIABManager.RaisePurchaseFailed("Purchase failed: billing stand-in, no store on this device", ResponseError);
            return;
        }
        var purchase = new GooglePurchase(sku, answerState);
        if (answerState == GooglePurchase.GooglePurchaseState.Purchased)
        {
            owned.Add(purchase);
        }
        GoogleIABManager.RaisePurchaseSucceeded(purchase);
    }

    public static void consumeProduct(string sku)
    {
        Debug.Log("GoogleIAB: consumeProduct " + sku);
        var purchase = owned.Find(p => p.productId == sku);
        if (purchase == null)
        {
            GoogleIABManager.RaiseConsumeFailed("Consume failed: " + sku + " is not owned");
            return;
        }
        owned.Remove(purchase);
        GoogleIABManager.RaiseConsumeSucceeded(purchase);
    }

    public static void consumeProducts(string[] skus)
    {
        foreach (var sku in skus)
        {
            consumeProduct(sku);
        }
    }
}

/// <summary>
/// TEST HOOKS ONLY: visible to the tests alone, never to the game, the host or a setting. Without them the store answers unpaid.
/// </summary>
internal static class GoogleIABTestHooks
{
    /// <summary>Test hook: purchaseProduct answers with a purchase (of AnswerState's state) instead of failing.</summary>
    public static void AnswerPaid(bool paid)
    {
        GoogleIAB.answerPaid = paid;
    }

    /// <summary>Test hook: the state a paid answer carries (Purchased, Canceled or Refunded).</summary>
    public static void AnswerState(GooglePurchase.GooglePurchaseState state)
    {
        GoogleIAB.answerState = state;
    }

    /// <summary>Test hook: the store holds a purchase of this product (reported by queryInventory, a restore).</summary>
    public static void AddOwnedPurchase(string productId)
    {
        GoogleIAB.owned.Add(new GooglePurchase(productId, GooglePurchase.GooglePurchaseState.Purchased));
    }

    /// <summary>Test hook: back to the unpaid store with nothing owned.</summary>
    public static void Reset()
    {
        GoogleIAB.answerPaid = false;
        GoogleIAB.answerState = GooglePurchase.GooglePurchaseState.Purchased;
        GoogleIAB.owned.Clear();
    }
}
