// Stand-in for the app store's billing service: every purchase ends unpaid (cancelled) unless a test approves it first.
using System.Collections.Generic;
using System.Globalization;

public static class AppStore
{
    static readonly Dictionary<string, decimal> prices = new Dictionary<string, decimal>();
    static readonly List<string> approved = new List<string>();
    static readonly List<string> unconfirmed = new List<string>();

    /// <summary>For tests only: the next purchase of productId is paid.</summary>
    public static void ApproveNextPurchase(string productId) => approved.Add(productId);

    /// <summary>Lists a product with its price in the store (USD).</summary>
    public static void AddProduct(string productId, decimal price) => prices[productId] = price;

    /// <summary>The store's price text, empty for a product it does not list.</summary>
    public static string GetPrice(string productId) =>
        prices.TryGetValue(productId, out decimal p) ? p.ToString("0.00", CultureInfo.InvariantCulture) + " USD" : string.Empty;

    /// <summary>True when paid; a paid purchase stays pending until ConfirmPurchase.</summary>
    public static bool Purchase(string productId)
    {
        if (!approved.Remove(productId)) return false;
        unconfirmed.Add(productId);
        return true;
    }

    /// <summary>Paid purchases whose delivery the game has not confirmed.</summary>
    public static string[] PendingPurchases() => unconfirmed.ToArray();

    public static void ConfirmPurchase(string productId) => unconfirmed.Remove(productId);
}
