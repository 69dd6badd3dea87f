// Stands in for Unity IAP: no store, no key; every purchase answers unpaid unless a test pays it.
using System;
using System.Collections.Generic;

namespace UnityEngine.Purchasing
{
	public enum ProductType { Consumable }
	public enum PurchaseFailureReason { PaymentDeclined }
	public enum PurchaseProcessingResult { Complete }
	public enum InitializationFailureReason { PurchasingUnavailable, NoProductsAvailable, AppNotKnown }

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>();
	}

	public interface IAppleExtensions
	{
		void RegisterPurchaseDeferredListener(Action<Product> callback);
	}

	public class StandardPurchasingModule
	{
		public static StandardPurchasingModule Instance() => new StandardPurchasingModule();
	}

	public class IDs : Dictionary<string, string>
	{
		public new void Add(string id, string store) => this[store] = id;
	}

	public class ConfigurationBuilder
	{
		internal ProductCollection products = new ProductCollection();

		public static ConfigurationBuilder Instance(StandardPurchasingModule module) => new ConfigurationBuilder();

		/// <summary>
		/// Type and store ids are dropped; only the id is kept.
		/// </summary>
		public void AddProduct(string id, ProductType type, IDs storeIDs) => products.all.Add(new Product { definition = new ProductDefinition { id = id } });
	}

	public static class AppleAppStore
	{
		public const string Name = "AppleAppStore";
	}

	public static class GooglePlay
	{
		public const string Name = "GooglePlay";
	}

	public class ProductDefinition
	{
		public string id;
	}

	public class Product
	{
		public ProductDefinition definition;
		public bool availableToPurchase = true;
		public string receipt;
	}

	public class ProductCollection
	{
		internal List<Product> all = new List<Product>();

		public Product WithID(string id) => all.Find(p => p.definition.id == id);
	}

	public class PurchaseEventArgs
	{
		public Product purchasedProduct;

		public PurchaseEventArgs(Product product) => purchasedProduct = product;
	}

	public class UnityPurchasing : IStoreController, IExtensionProvider, IAppleExtensions
	{
		static bool payNext;
		IStoreListener listener;
		public ProductCollection products { get; private set; }

		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new UnityPurchasing { listener = listener, products = builder.products };
			// Calls OnInitialized at once and never OnInitializeFailed, where Unity IAP answers
			// later, after reaching the store, with either one.
			listener.OnInitialized(store, store);
		}

		// Test only: the next purchase pays.
		public static void PayNextPurchaseForTest() => payNext = true;

		/// <summary>
		/// No store dialog: the listener hears at once, declined unless PayNextPurchaseForTest was
		/// called, where Unity IAP waits for the store's answer.
		/// </summary>
		public void InitiatePurchase(Product product)
		{
			bool paid = payNext;
			payNext = false;
			Debug.Log("[billing] " + product.definition.id + (paid ? " paid (test)" : " unpaid"));
			if (paid)
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			else
				listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
		}

		public T GetExtension<T>() => (T)(object)this;

		public void RegisterPurchaseDeferredListener(Action<Product> callback)
		{
		}
	}
}

namespace UnityEngine.Purchasing.Security
{
	public class IAPSecurityException : Exception
	{
	}

	public enum GooglePurchaseState { Purchased }

	public interface IPurchaseReceipt
	{
		string productID { get; }
		DateTime purchaseDate { get; }
		string transactionID { get; }
	}

	public class AppleInAppPurchaseReceipt : IPurchaseReceipt
	{
		public string productID { get; }
		public DateTime purchaseDate { get; }
		public string transactionID { get; }
		public string originalTransactionIdentifier;
		public DateTime subscriptionExpirationDate;
		public DateTime cancellationDate;
		public int quantity;
	}

	public class GooglePlayReceipt : IPurchaseReceipt
	{
		public string productID { get; }
		public DateTime purchaseDate { get; }
		public string transactionID { get; }
		public GooglePurchaseState purchaseState;
		public string purchaseToken;
	}

	public static class GooglePlayTangle
	{
		public static byte[] Data() => new byte[0];
	}

	public static class AppleTangle
	{
		public static byte[] Data() => new byte[0];
	}

	public class CrossPlatformValidator
	{
		public CrossPlatformValidator(byte[] googleTangle, byte[] appleTangle, string bundleId)
		{
		}

		/// <summary>
		/// Throws for every receipt, where Unity's validator returns the parsed receipts when a
		/// receipt is valid.
		/// </summary>
		public IPurchaseReceipt[] Validate(string receipt) => throw new IAPSecurityException();
	}
}
