// Stand-in for Soomla Store's billing (Soomla.Store.SoomlaStore, StoreInfo, StoreInventory,
// StoreEvents). Billing is a service that is not rebuilt: a market purchase answers unpaid, so
// nothing is credited and no event is raised, unless a test has called MarkPurchasesPaidForTests.
// Balances are kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
    public static class SoomlaStore
    {
        static bool purchasesPaid;

        public static bool Initialized { get; private set; }

        public static bool Initialize(IStoreAssets storeAssets)
        {
            if (Initialized)
            {
                Debug.LogError("SOOMLA SoomlaStore: already initialized.");
                return false;
            }
            StoreInfo.Currencies = (storeAssets.GetCurrencies() ?? new VirtualCurrency[0]).ToList();
            StoreInfo.Goods = (storeAssets.GetGoods() ?? new VirtualGood[0]).ToList();
            StoreInfo.CurrencyPacks = (storeAssets.GetCurrencyPacks() ?? new VirtualCurrencyPack[0]).ToList();
            StoreInfo.Categories = (storeAssets.GetCategories() ?? new VirtualCategory[0]).ToList();
            Initialized = true;
            Debug.Log($"SOOMLA SoomlaStore: initialized (version {storeAssets.GetVersion()}): " +
                $"{StoreInfo.Currencies.Count} currencies, {StoreInfo.Goods.Count} goods, {StoreInfo.CurrencyPacks.Count} packs.");
            StoreEvents.OnSoomlaStoreInitialized();
            return true;
        }

        public static void StartIabServiceInBg() => Debug.Log("SOOMLA SoomlaStore: StartIabServiceInBg");
        public static void StopIabServiceInBg() => Debug.Log("SOOMLA SoomlaStore: StopIabServiceInBg");

        /// <summary>Test-only: when true, market purchases are paid (credited and announced).</summary>
        public static void MarkPurchasesPaidForTests(bool paid) => purchasesPaid = paid;

        /// <summary>Test-only: forgets the store, balances, listeners and the paid switch.</summary>
        public static void ResetForTests()
        {
            Initialized = false;
            purchasesPaid = false;
            StoreInfo.Currencies = new List<VirtualCurrency>();
            StoreInfo.Goods = new List<VirtualGood>();
            StoreInfo.CurrencyPacks = new List<VirtualCurrencyPack>();
            StoreInfo.Categories = new List<VirtualCategory>();
            StoreInventory.balances.Clear();
            StoreEvents.OnItemPurchased = delegate { };
            StoreEvents.OnSoomlaStoreInitialized = delegate { };
            StoreEvents.OnUnexpectedStoreError = delegate { };
        }

        internal static bool PurchasesPaid => purchasesPaid;
    }

    /// <summary>What the store was initialized with.</summary>
    public static class StoreInfo
    {
        public static List<VirtualCurrency> Currencies = new List<VirtualCurrency>();
        public static List<VirtualGood> Goods = new List<VirtualGood>();
        public static List<VirtualCurrencyPack> CurrencyPacks = new List<VirtualCurrencyPack>();
        public static List<VirtualCategory> Categories = new List<VirtualCategory>();

        internal static VirtualItem GetItemByItemId(string itemId) =>
            (VirtualItem)Currencies.FirstOrDefault(c => c.ItemId == itemId)
            ?? (VirtualItem)CurrencyPacks.FirstOrDefault(p => p.ItemId == itemId)
            ?? Goods.FirstOrDefault(g => g.ItemId == itemId);
    }

    public class VirtualItemNotFoundException : Exception
    {
        public VirtualItemNotFoundException(string itemId) : base("Couldn't find a VirtualItem with itemId: " + itemId) { }
    }

    public static class StoreInventory
    {
        internal static readonly Dictionary<string, int> balances = new Dictionary<string, int>();

        /// <summary>
        /// An unknown item id reads as 0 here; Soomla throws VirtualItemNotFoundException for it.
        /// </summary>
        public static int GetItemBalance(string itemId) => balances.TryGetValue(itemId, out int b) ? b : 0;

        /// <summary>A market purchase: unpaid here, unless a test marked purchases paid.</summary>
        public static void BuyItem(string itemId) => BuyItem(itemId, "");

        public static void BuyItem(string itemId, string payload)
        {
            VirtualItem item = StoreInfo.GetItemByItemId(itemId);
            if (!(item is PurchasableVirtualItem pvi)) throw new VirtualItemNotFoundException(itemId);
            // Any purchase type counts as a market purchase here; in Soomla an item priced in a
            // virtual item is paid from that item's balance, which nothing here deducts.
            string product = (pvi.PurchaseType as PurchaseWithMarket)?.ProductId ?? itemId;
            if (!SoomlaStore.PurchasesPaid)
            {
                Debug.Log($"SOOMLA StoreInventory: market purchase of {itemId} ({product}) not paid.");
                return;
            }
            Debug.Log($"SOOMLA StoreInventory: market purchase of {itemId} ({product}) paid.");
            if (pvi is VirtualCurrencyPack pack)
                balances[pack.CurrencyItemId] = GetItemBalance(pack.CurrencyItemId) + pack.CurrencyAmount;
            else
                balances[itemId] = GetItemBalance(itemId) + 1;
            StoreEvents.OnItemPurchased(pvi, payload);
        }
    }

    /// <summary>The store's events; each starts with an empty handler, as in Soomla.</summary>
    public static class StoreEvents
    {
        public static Action<PurchasableVirtualItem, string> OnItemPurchased = delegate { };
        public static Action OnSoomlaStoreInitialized = delegate { };
        public static Action<int> OnUnexpectedStoreError = delegate { };
    }
}
