// Stand-in of the Unibill plug-in (in-app billing): the biller is ready at once with the products
// that UnibillTht sells, and the store answers every purchase unpaid (cancelled). No billing service here.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Unibill.Demo { }
namespace Sha1 { }
namespace Md5 { }
namespace Base64 { }
namespace AES { }

public enum UnibillState { SUCCESS }

public class PurchasableItem
{
    public readonly string Id, name, localizedTitle, localizedPriceString = "-";
    internal PurchasableItem(string id, string title) { Id = id; name = localizedTitle = title; }
}

// UnibillTht only creates one; its list is never drawn.
public class ComboBox { }

public static class Unibiller
{
    const string P = "com.dalraren.blackbeltvs.";
    // In the order of BonusShop.NoX (0..4 coins, 5 black belt, 6 all styles).
    static readonly PurchasableItem[] items = {
        new PurchasableItem(P + "120", "120 coins"), new PurchasableItem(P + "260", "260 coins"),
        new PurchasableItem(P + "530", "530 coins"), new PurchasableItem(P + "1100", "1100 coins"),
        new PurchasableItem(P + "2300", "2300 coins"), new PurchasableItem(P + "bb", "Black belt"),
        new PurchasableItem(P + "bf", "All styles") };
    static readonly Dictionary<string, int> counts = new Dictionary<string, int>();

    public static event Action<UnibillState> onBillerReady;
    public static event Action<bool> onTransactionsRestored { add { } remove { } } // nothing to restore
    public static event Action<PurchasableItem> onPurchaseComplete, onPurchaseCancelled, onPurchaseFailed;

    public static PurchasableItem[] AllPurchasableItems { get { return items; } }
    public static void Initialise() { onBillerReady?.Invoke(UnibillState.SUCCESS); }
    public static void clearTransactions() { counts.Clear(); }
    public static int GetPurchaseCount(PurchasableItem item) { int n; return counts.TryGetValue(item.Id, out n) ? n : 0; }

    public static void initiatePurchase(PurchasableItem item)
    {
        bool known = Array.IndexOf(items, item) >= 0;
        Engine.Log("store: purchase of " + item.Id + (known ? " cancelled (no store here)" : " failed (unknown product)"));
        (known ? onPurchaseCancelled : onPurchaseFailed)?.Invoke(item);
    }

    // For tests only: the store says yes to productId.
    public static void CompletePurchaseForTest(string productId)
    {
        PurchasableItem item = Array.Find(items, i => i.Id == productId);
        if (item == null) throw new ArgumentException("unknown product " + productId);
        counts[productId] = GetPurchaseCount(item) + 1;
        onPurchaseComplete?.Invoke(item);
    }
}
