/*
 * Declares the store catalog that the Soomla store reads through IStoreAssets: one coin currency
 * and seven coin packs, each bought through the app market for a fixed price, with no goods or
 * categories. The packs are static fields built once, and GetCurrencyPacks hands them out in
 * rising size.
 */
using UnityEngine;

using Soomla.Store;

/// <summary>
/// Implements IStoreAssets so the store library can pull the currency, packs, goods and categories
/// through the getter methods below.
/// </summary>
public class SpongeWorldStoreAssets : IStoreAssets {

    /** Static Final Members **/

    public const string COINS_CURRENCY_ITEM_ID        = "currency_coins";

    /// <summary>
    /// Item ids identify each pack to the store library and are distinct from the market product
    /// ids below.
    /// </summary>
    public const string VC_500_PACK_ITEM_ID        = "VC_500_CURRENCY_PACK";
    public const string VC_1000_PACK_ITEM_ID       = "VC_1000_CURRENCY_PACK";
    public const string VC_2000_PACK_ITEM_ID       = "VC_2000_CURRENCY_PACK";
    public const string VC_4000_PACK_ITEM_ID       = "VC_4000_CURRENCY_PACK";
    public const string VC_8000_PACK_ITEM_ID       = "VC_8000_CURRENCY_PACK";
	public const string VC_16000_PACK_ITEM_ID       = "VC_16000_CURRENCY_PACK";
	public const string VC_32000_PACK_ITEM_ID       = "VC_32000_CURRENCY_PACK";


    /// <summary>
    /// Product ids are what PurchaseWithMarket sends to the app market, so each must match a
    /// product set up there.
    /// </summary>
    public const string VC_500_PACK_PRODUCT_ID        = "currencypack.500coins";
    public const string VC_1000_PACK_PRODUCT_ID       = "currencypack.1000coins";
    public const string VC_2000_PACK_PRODUCT_ID       = "currencypack.2000coins";
    public const string VC_4000_PACK_PRODUCT_ID       = "currencypack.4000coins";
    public const string VC_8000_PACK_PRODUCT_ID       = "currencypack.8000coins";
	/// <summary>
	/// The 16000 and 32000 packs follow the same pattern as the smaller ones, with the coin count
	/// in both ids.
	/// </summary>
	public const string VC_16000_PACK_PRODUCT_ID       = "currencypack.16000coins";
	public const string VC_32000_PACK_PRODUCT_ID       = "currencypack.32000coins";

    /// <summary>
    /// The single currency that every pack credits; its item id is the one each pack names as its
    /// associated currency.
    /// </summary>
    public static VirtualCurrency COINS_CURRENCY = new VirtualCurrency(
                            "COINS",                                                                    /* name */
                            string.Empty,                                                              /* description */
                            COINS_CURRENCY_ITEM_ID                                                     /* item id */
                            );


    /// <summary>
    /// At 0.25 this pack gives 2000 coins per unit of price, the same rate as the 1000 pack.
    /// </summary>
    public static VirtualCurrencyPack VC_500_PACK = new VirtualCurrencyPack(
                            "500 Coins",                                                          /* name */
                            "Buy 500 Coins",                                                  /* description */
                            VC_500_PACK_ITEM_ID,                                          /* item id */
                            500,                                                                                  /* number of currencies in the pack */
                            COINS_CURRENCY_ITEM_ID,                                            /* the currency associated with this pack */
                            new PurchaseWithMarket(VC_500_PACK_PRODUCT_ID, 0.25)   /* product id */
                            );

    /// <summary>
    /// 0.5 for 1000 coins is again 2000 per unit.
    /// </summary>
    public static VirtualCurrencyPack VC_1000_PACK = new VirtualCurrencyPack(
                            "1000 Coins",                                            /* name */
                            "Test refund of an item",                                            /* description */
                            VC_1000_PACK_ITEM_ID,                              /* item id */
                            1000,                                                              /* number of currencies in the pack */
                            COINS_CURRENCY_ITEM_ID,                           /* the currency associated with this pack */
                            new PurchaseWithMarket(VC_1000_PACK_PRODUCT_ID, 0.5)  /* product id */
                            );

    /// <summary>
    /// 0.99 for 2000 coins is about 2020 per unit.
    /// </summary>
    public static VirtualCurrencyPack VC_2000_PACK = new VirtualCurrencyPack(
                            "2000 Coins",                                                                /* name */
                            "Test refund of an item",                                                                /* description */
                            VC_2000_PACK_ITEM_ID,                                   /* item id */
                            2000,                                                                                  /* number of currencies in the pack */
                            COINS_CURRENCY_ITEM_ID,                                             /* the currency associated with this pack */
                            new PurchaseWithMarket(VC_2000_PACK_PRODUCT_ID, 0.99)     /* product id */
                            );

    /// <summary>
    /// 1.99 for 4000 coins is about 2010 per unit, slightly below the 2000 pack.
    /// </summary>
    public static VirtualCurrencyPack VC_4000_PACK = new VirtualCurrencyPack(
                            "4000 Coins",                                                         /* name */
                            "Test refund of an item",                                                         /* description */
                            VC_4000_PACK_ITEM_ID,                         /* item id */
                            4000,                                                                                /* number of currencies in the pack */
                            COINS_CURRENCY_ITEM_ID,                                          /* the currency associated with this pack */
                            new PurchaseWithMarket(VC_4000_PACK_PRODUCT_ID, 1.99)   /* product id */
                            );

    /// <summary>
    /// 2.99 for 8000 coins is about 2676 per unit, the first clear step up in value.
    /// </summary>
    public static VirtualCurrencyPack VC_8000_PACK = new VirtualCurrencyPack(
                            "8000 Coins",                                                     /* name */
                            "Test refund of an item",                                                       /* description */
                            VC_8000_PACK_ITEM_ID,                              /* item id */
                            8000,                                                                 /* number of currencies in the pack */
                            COINS_CURRENCY_ITEM_ID,                             /* the currency associated with this pack */
                            new PurchaseWithMarket(VC_8000_PACK_PRODUCT_ID, 2.99)    /* product id */
                            );

    /// <summary>
    /// 4.99 for 16000 coins is about 3206 per unit.
    /// </summary>
    public static VirtualCurrencyPack VC_16000_PACK = new VirtualCurrencyPack(
		"16000 Coins",                                                     /* name */
		"Test refund of an item",                                                       /* description */
		VC_16000_PACK_ITEM_ID,                              /* item id */
		16000,                                                                 /* number of currencies in the pack */
                            COINS_CURRENCY_ITEM_ID,                             /* the currency associated with this pack */
		new PurchaseWithMarket(VC_16000_PACK_PRODUCT_ID, 4.99)    /* product id */
                            );

    /// <summary>
    /// 8.99 for 32000 coins is about 3560 per unit, the best rate in the catalog.
    /// </summary>
    public static VirtualCurrencyPack VC_32000_PACK = new VirtualCurrencyPack(
		"32000 Coins",                                                     /* name */
		"Test refund of an item",                                                       /* description */
		VC_32000_PACK_ITEM_ID,                              /* item id */
		32000,                                                                 /* number of currencies in the pack */
                            COINS_CURRENCY_ITEM_ID,                             /* the currency associated with this pack */
		new PurchaseWithMarket(VC_32000_PACK_PRODUCT_ID, 8.99)    /* product id */
                            );


	/** IStoreAssets **/
	public int GetVersion() {
		return 1;
	}

	public VirtualCurrency[] GetCurrencies() {
		// Only the coin currency is offered, so the currency list has exactly one entry.
		return new VirtualCurrency[]{COINS_CURRENCY};
	}

	/// <summary>
	/// No virtual goods are declared here, so the goods list the store builds from this catalog is
	/// empty.
	/// </summary>
	public VirtualGood[] GetGoods() {
		return new VirtualGood[]{};
	}

	public VirtualCurrencyPack[] GetCurrencyPacks() {
		// A new array is built on each call, listing all seven packs from 500 to 32000 coins; the
		// log line then reports 7.
		var data =  new VirtualCurrencyPack[]{ VC_500_PACK, VC_1000_PACK, VC_2000_PACK, VC_4000_PACK, VC_8000_PACK,VC_16000_PACK,VC_32000_PACK };
		Debug.Log("Pack Count: " + data.Length);
		return data;
	}

	/// <summary>
	/// Categories are left empty, as no goods exist to group.
	/// </summary>
	public VirtualCategory[] GetCategories() {
		return new VirtualCategory[]{};
	}
}
