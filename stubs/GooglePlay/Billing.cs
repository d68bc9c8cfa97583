// Stand-in for the Android native plugin's Google Play billing (not a rebuild): billing answers unpaid.
using System;
using System.Collections.Generic;
using SA.Common.Pattern;

public class GooglePurchaseTemplate
{
    public string SKU;
}

public class AndroidInventory
{
    public readonly List<GooglePurchaseTemplate> Purchases = new List<GooglePurchaseTemplate>();
}

public class BillingResult
{
    public const int OK = 0, USER_CANCELED = 1, ITEM_ALREADY_OWNED = 7, ITEM_NOT_OWNED = 8;
    public readonly int Response;
    public readonly GooglePurchaseTemplate Purchase;
    public bool IsSuccess => Response == OK;

    public BillingResult(int response, string sku = null)
    {
        Response = response;
        Purchase = new GooglePurchaseTemplate { SKU = sku };
    }
}

public class AndroidInAppPurchaseManager : Singleton<AndroidInAppPurchaseManager>
{
    static readonly HashSet<string> paid = new HashSet<string>();

    static AndroidInAppPurchaseManager() => UnityEngine.EngineHost.Resetting += () =>
    {
        ActionBillingSetupFinished = ActionRetrieveProducsFinished = ActionProductPurchased = ActionProductConsumed = null;
        paid.Clear();
        Instance.Inventory.Purchases.Clear();
        Instance.IsConnected = Instance.IsInventoryLoaded = false;
    };

    public static event Action<BillingResult> ActionBillingSetupFinished;
    public static event Action<BillingResult> ActionRetrieveProducsFinished;
    public static event Action<BillingResult> ActionProductPurchased;
    public static event Action<BillingResult> ActionProductConsumed;

    public static AndroidInAppPurchaseManager Client => Instance;
    public static AndroidInAppPurchaseManager _Client => Instance;

    public bool IsConnected { get; private set; }
    public bool IsInventoryLoaded { get; private set; }
    public readonly AndroidInventory Inventory = new AndroidInventory();

    // Test hook: only a test calls this; the next Purchase of this product is paid.
    public static void TestSetPaid(string sku) => paid.Add(sku);

    public void Connect()
    {
        IsConnected = true;
        ActionBillingSetupFinished?.Invoke(new BillingResult(BillingResult.OK));
    }

    /// <summary>
    /// Reports success at once but adds no products or purchases to Inventory, which the plugin
    /// fills from Google Play.
    /// </summary>
    public void RetrieveProducDetails()
    {
        IsInventoryLoaded = true;
        ActionRetrieveProducsFinished?.Invoke(new BillingResult(BillingResult.OK));
    }

    GooglePurchaseTemplate Owned(string sku) => Inventory.Purchases.Find(p => p.SKU == sku);

    /// <summary>
    /// Opens no purchase screen: an unowned product is paid once per TestSetPaid, otherwise the
    /// result is USER_CANCELED as if the player had closed Google Play's dialog.
    /// </summary>
    public void Purchase(string sku)
    {
        BillingResult result;
        if (Owned(sku) != null) result = new BillingResult(BillingResult.ITEM_ALREADY_OWNED);
        else if (paid.Remove(sku))
        {
            Inventory.Purchases.Add(new GooglePurchaseTemplate { SKU = sku });
            result = new BillingResult(BillingResult.OK, sku);
        }
        else result = new BillingResult(BillingResult.USER_CANCELED);
        ActionProductPurchased?.Invoke(result);
    }

    public void Consume(string sku)
    {
        GooglePurchaseTemplate owned = Owned(sku);
        if (owned != null) Inventory.Purchases.Remove(owned);
        ActionProductConsumed?.Invoke(owned != null ? new BillingResult(BillingResult.OK, sku) : new BillingResult(BillingResult.ITEM_NOT_OWNED));
    }
}
