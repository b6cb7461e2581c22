/*
 * Gives read-only shortcuts to the store's loaded currency, goods and pack lists, plus the balance
 * of the first currency.
 */
using System.Collections.Generic;
using Soomla.Store;

public static class SpongeWorldStoreInfo {

    public static int CurrencyBalance {
        get {
            // With no currencies loaded the balance is 0, instead of indexing an empty list.
            if (VirtualCurrencies.Count == 0) {
                return 0;
            }

            return StoreInventory.GetItemBalance(VirtualCurrencies[0].ItemId);
        }
    }

    public static List<VirtualCurrency> VirtualCurrencies {
        get {
            return StoreInfo.Currencies;
        }
    }

    public static List<VirtualGood> VirtualGoods {
        get {
            return StoreInfo.Goods;
        }
    }

    public static List<VirtualCurrencyPack> VirtualCurrencyPacks {
        get {
            return StoreInfo.CurrencyPacks;
        }
    }
}
