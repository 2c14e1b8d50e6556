/*
 * Declares a fixed store catalog for the Soomla store: five single-use goods, each bought with
 * real money through the app market, grouped under one category. The goods and category are static
 * fields, so every instance of this class hands out the same objects through the IStoreAssets
 * getters. Currencies, currency packs and non-consumable items are returned as null.
 */
using UnityEngine;
using Soomla.Store;
using Soomla;
using System.Collections.Generic;

namespace Soomla.Store.Example
{
	public  class ventas : IStoreAssets {
		
		
		public ventas(){}

		/// <summary>
		/// The MarketItem id names this product in the app market.
		/// </summary>
		public static  VirtualGood lifes3 = new SingleUseVG(
			"3 lifes"
			, "buy 3 lifes to continue playing"
			, "lifes3"
			, new PurchaseWithMarket(
				new MarketItem("lifes3"
				, MarketItem.Consumable.NONCONSUMABLE
				, 0.99)));

		/// <summary>
		/// Follows the lifes3 pattern: item id and market product id are both "lifes6", priced at
		/// 1.99.
		/// </summary>
		public static  VirtualGood lifes6 = new SingleUseVG(
			"6 lifes"
			, "buy 6 lifes to continue playing"
			, "lifes6"
			, new PurchaseWithMarket(
				new MarketItem("lifes6"
				, MarketItem.Consumable.NONCONSUMABLE
				, 1.99)));

		public static  VirtualGood lifes15 = new SingleUseVG(
			"15 lifes"
			, "buy 15 lifes to continue playing"
			, "lifes15"
			, new PurchaseWithMarket(
				new MarketItem("lifes15"
				, MarketItem.Consumable.NONCONSUMABLE
				, 4.99)));

		public static  VirtualGood lifes50 = new SingleUseVG(
			"50 lifes"
			, "buy 50 lifes to continue playing"
			, "lifes50"
			, new PurchaseWithMarket(
				new MarketItem("lifes50"
				, MarketItem.Consumable.NONCONSUMABLE
				, 9.99)));

		public static  VirtualGood lifes200 = new SingleUseVG(
			"200 lifes"
			, "buy 200 lifes to continue playing"
			, "lifes200"
			, new PurchaseWithMarket(
				new MarketItem("lifes200"
				, MarketItem.Consumable.NONCONSUMABLE
				, 17.99)));

		/// <summary>
		/// Each id in this list must equal the item id of a good, or that good is left out of this
		/// category.
		/// </summary>
		public static   VirtualCategory GENERAL_CATEGORY = new VirtualCategory("General", new List<string>{"lifes3", "lifes6", "lifes15", "lifes50", "lifes200"});


		/// <summary>
		/// Returns a constant, so the reported catalog version stays 0 whatever the goods below
		/// contain.
		/// </summary>
		public int GetVersion() {
			return 0;
		}
		
		public VirtualCurrency[] GetCurrencies() {
			return null;
		}
		
		/// <summary>
		/// Builds a new array on each call but fills it with the shared static goods, ordered from
		/// smallest to largest pack.
		/// </summary>
		public VirtualGood[] GetGoods() {
			return new VirtualGood[]{lifes3, lifes6, lifes15, lifes50, lifes200};
		}
		
		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return null;
		}
		
		/// <summary>
		/// The one category lists exactly the five item ids that GetGoods returns.
		/// </summary>
		public VirtualCategory[] GetCategories() {
			return new VirtualCategory[]{GENERAL_CATEGORY};
		}
		
		public NonConsumableItem[] GetNonConsumableItems() {
			return null;
		}
	}
}
