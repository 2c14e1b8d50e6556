// Stand-in for the Soomla store (Soomla.Store), a billing service. The catalogue is the one the
// game hands to Initialize; the market answers every purchase unpaid, so no balance changes unless
// a test's own GiveItem stands for a paid purchase.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
		NonConsumableItem[] GetNonConsumableItems();
	}

	public abstract class VirtualGood
	{
		public string ItemId;
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseWithMarket purchaseType) => ItemId = itemId;
	}

	public class PurchaseWithMarket
	{
		public PurchaseWithMarket(MarketItem marketItem) { }
	}

	public class MarketItem
	{
		public enum Consumable { NONCONSUMABLE }
		public MarketItem(string productId, Consumable consumable, double price) { }
	}

	public class VirtualCategory
	{
		public VirtualCategory(string name, List<string> goodsItemIds) { }
	}

	public class VirtualCurrency { }
	public class VirtualCurrencyPack { }
	public class NonConsumableItem { }

	public static class SoomlaStore
	{
		internal static IStoreAssets catalogo;
		public static void Initialize(IStoreAssets assets) => catalogo = assets;
	}

	public static class StoreInventory
	{
		internal static readonly Dictionary<string, int> saldos = new Dictionary<string, int>();
		static string item(string id) => SoomlaStore.catalogo != null && SoomlaStore.catalogo.GetGoods().Any(g => g.ItemId == id) ? id : throw new Exception("VirtualItemNotFoundException: " + id);
		/// <summary>Asks the market, which answers unpaid: no balance changes.</summary>
		public static void BuyItem(string itemId) => Debug.Log("market: " + item(itemId) + " not paid");
		public static int GetItemBalance(string itemId) => saldos.GetValueOrDefault(item(itemId));
		public static void TakeItem(string itemId, int amount) => saldos[itemId] = GetItemBalance(itemId) - amount;
		public static void GiveItem(string itemId, int amount) => saldos[itemId] = GetItemBalance(itemId) + amount;
	}
}
