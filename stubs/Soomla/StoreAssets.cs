// Stand-in for Soomla Store's item model (Soomla.Store.IStoreAssets, VirtualItem, VirtualCurrency,
// PurchasableVirtualItem, VirtualCurrencyPack, VirtualGood, VirtualCategory, PurchaseType,
// PurchaseWithMarket): plain data, as the game's store assets describe its store.
using System.Collections.Generic;

namespace Soomla.Store
{
    /// <summary>What a game hands to SoomlaStore.Initialize: its store's currencies, goods and packs.</summary>
    public interface IStoreAssets
    {
        int GetVersion();
        VirtualCurrency[] GetCurrencies();
        VirtualGood[] GetGoods();
        VirtualCurrencyPack[] GetCurrencyPacks();
        VirtualCategory[] GetCategories();
    }

    public abstract class VirtualItem
    {
        public string Name;
        public string Description;
        public string ItemId { get; }

        protected VirtualItem(string name, string description, string itemId)
        {
            Name = name;
            Description = description;
            ItemId = itemId;
        }

        public override string ToString() => ItemId;
    }

    public class VirtualCurrency : VirtualItem
    {
        public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
    }

    /// <summary>How an item is paid for.</summary>
    public abstract class PurchaseType { }

    /// <summary>Paid with real money through the app store's billing, under its product id.</summary>
    public class PurchaseWithMarket : PurchaseType
    {
        public string ProductId { get; }
        public double Price { get; }

        public PurchaseWithMarket(string productId, double price)
        {
            ProductId = productId;
            Price = price;
        }
    }

    public abstract class PurchasableVirtualItem : VirtualItem
    {
        public PurchaseType PurchaseType;

        protected PurchasableVirtualItem(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId)
        {
            PurchaseType = purchaseType;
        }
    }

    /// <summary>A pack that credits CurrencyAmount of the currency CurrencyItemId when bought.</summary>
    public class VirtualCurrencyPack : PurchasableVirtualItem
    {
        public int CurrencyAmount;
        public string CurrencyItemId;

        public VirtualCurrencyPack(string name, string description, string itemId, int currencyAmount,
            string currencyItemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType)
        {
            CurrencyAmount = currencyAmount;
            CurrencyItemId = currencyItemId;
        }
    }

    public abstract class VirtualGood : PurchasableVirtualItem
    {
        protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType)
            : base(name, description, itemId, purchaseType) { }
    }

    public class VirtualCategory
    {
        public string Name;
        public List<string> GoodItemIds;

        public VirtualCategory(string name, List<string> goodItemIds)
        {
            Name = name;
            GoodItemIds = goodItemIds ?? new List<string>();
        }
    }
}
