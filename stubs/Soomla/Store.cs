// Stand-in for the Soomla store: not Soomla. It keeps the goods the game registers at start; the game
// buys nothing through it, so it has no purchase call and takes no payment.
using System.Collections.Generic;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		VirtualGood[] GetGoods();
	}

	public abstract class PurchaseType { }

	public class PurchaseWithMarket : PurchaseType
	{
		public PurchaseWithMarket(string productId, double price) { }
	}

	public class VirtualCurrency { }

	public abstract class VirtualGood
	{
		public string ItemId;
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) { ItemId = itemId; }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class VirtualCurrencyPack { }

	public class VirtualCategory { }

	public static class SoomlaStore
	{
		public static readonly List<VirtualGood> Goods = new List<VirtualGood>();

		public static void Initialize(IStoreAssets assets)
		{
			Goods.Clear();
			Goods.AddRange(assets.GetGoods());
		}
	}
}
