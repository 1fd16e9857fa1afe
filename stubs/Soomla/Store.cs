// Stand-in for the Soomla store: not Soomla, and a billing stand-in. It keeps the goods it is given and
// answers unpaid: nothing is bought through it.
using System.Collections.Generic;

namespace Soomla.Store
{
	public interface IStoreAssets
	{
		int GetVersion();
		VirtualCurrency[] GetCurrencies();
		VirtualGood[] GetGoods();
		VirtualCurrencyPack[] GetCurrencyPacks();
		VirtualCategory[] GetCategories();
	}

	public abstract class PurchaseType { }

	public class PurchaseWithMarket : PurchaseType
	{
		public string ProductId;
		public double Price;
		public PurchaseWithMarket(string productId, double price) { ProductId = productId; Price = price; }
	}

	public class VirtualItem
	{
		public string Name, Description, ItemId;
		public VirtualItem(string name, string description, string itemId) { Name = name; Description = description; ItemId = itemId; }
	}

	public class VirtualCurrency : VirtualItem
	{
		public VirtualCurrency(string name, string description, string itemId) : base(name, description, itemId) { }
	}

	public abstract class VirtualGood : VirtualItem
	{
		public PurchaseType PurchaseType;
		protected VirtualGood(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId) { PurchaseType = purchaseType; }
	}

	public class SingleUseVG : VirtualGood
	{
		public SingleUseVG(string name, string description, string itemId, PurchaseType purchaseType) : base(name, description, itemId, purchaseType) { }
	}

	public class VirtualCurrencyPack : VirtualItem
	{
		public VirtualCurrencyPack(string name, string description, string itemId) : base(name, description, itemId) { }
	}

	public class VirtualCategory
	{
		public string Name;
	}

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
