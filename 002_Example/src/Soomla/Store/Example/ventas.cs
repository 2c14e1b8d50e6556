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
		/// Each id in this list must equal the item id of lifes3, or that good is left out of this
		/// category.
		/// </summary>
		public static   VirtualCategory GENERAL_CATEGORY = new VirtualCategory("General", new List<string>{"lifes3"});


		public int GetVersion() {
			return 0;
		}
		
		public VirtualCurrency[] GetCurrencies() {
			return null;
		}
		
		public VirtualGood[] GetGoods() {
			return new VirtualGood[]{lifes3};
		}
		
		public VirtualCurrencyPack[] GetCurrencyPacks() {
			return null;
		}
		
		public VirtualCategory[] GetCategories() {
			return new VirtualCategory[]{GENERAL_CATEGORY};
		}
		
		public NonConsumableItem[] GetNonConsumableItems() {
			return null;
		}
	}
}
