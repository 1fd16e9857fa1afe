/*
 * Describes a store catalog of five single-use donation goods, each bought through the platform
 * market at a fixed price, with no currencies, currency packs or categories. GetGoods hands out
 * the static good instances, which are built from the product ID constants.
 */
using Soomla;
using Soomla.Store;
using UnityEngine;

namespace Soomla.Store.Example
{
	public class sommlaAssets: IStoreAssets
	{
		public int GetVersion ()
		{
			return 0;
		}
		
		public VirtualCurrency[] GetCurrencies()
		{
			return new VirtualCurrency[]{};
		}
		
		public VirtualGood[] GetGoods()
		{
			// A new array is built on each call, but every call holds the same static good
			// instances.
			return new VirtualGood[] {
				DONATION_1, DONATION_2, DONATION_5, DONATION_10, DONATION_20
			};
		}
		
		public VirtualCurrencyPack[] GetCurrencyPacks()
		{
			return new VirtualCurrencyPack[] {};
		}
		
		public VirtualCategory[] GetCategories()
		{
			return new VirtualCategory[]{};
		}
		
		#region Constants
		public const string DONATION_1_PRODUCT_ID = "donation_1";
		public const string DONATION_2_PRODUCT_ID = "donation_2";
		public const string DONATION_5_PRODUCT_ID = "donation_5";
		public const string DONATION_10_PRODUCT_ID = "donation_10";
		public const string DONATION_20_PRODUCT_ID = "donation_20";
		#endregion
		
		/// static
		public static VirtualGood DONATION_1 = 
			new SingleUseVG("donate_1", "Donate 1$!", "donate_1", 
			                new PurchaseWithMarket(DONATION_1_PRODUCT_ID, 1));
		/// <summary>
		/// Each good pairs its own item ID with the matching market product ID and price, e.g.
		/// donate_2 uses donation_2 at 2.
		/// </summary>
		public static VirtualGood DONATION_2 = 
			new SingleUseVG("donate_2", "Donate 2$!", "donate_2", 
			                new PurchaseWithMarket(DONATION_2_PRODUCT_ID, 2));
		public static VirtualGood DONATION_5 = 
			new SingleUseVG("donate_5", "Donate 5$!", "donate_5", 
		                 		new PurchaseWithMarket(DONATION_5_PRODUCT_ID, 5));
		public static VirtualGood DONATION_10 = 
			new SingleUseVG("donate_10", "Donate 10$!", "donate_10", 
			                new PurchaseWithMarket(DONATION_10_PRODUCT_ID, 10));
		public static VirtualGood DONATION_20 = 
			new SingleUseVG("donate_20", "Donate 20$!", "donate_20", 
			                new PurchaseWithMarket(DONATION_20_PRODUCT_ID, 20));
	}
}
