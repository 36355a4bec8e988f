// Stand-in for Unity IAP (UnityEngine.Purchasing): a store with the configured products and no billing, so every purchase
// fails as unpaid (PaymentDeclined) unless a test sets UnityPurchasing.PaidForTests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Purchasing
{
	public enum ProductType
	{
		Consumable,
		NonConsumable,
		Subscription
	}

	public enum PurchaseProcessingResult
	{
		Complete,
		Pending
	}

	public enum PurchaseFailureReason
	{
		PurchasingUnavailable,
		ExistingPurchasePending,
		ProductUnavailable,
		SignatureInvalid,
		UserCancelled,
		PaymentDeclined,
		DuplicateTransaction,
		Unknown
	}

	public enum InitializationFailureReason
	{
		PurchasingUnavailable,
		NoProductsAvailable,
		AppNotKnown
	}

	public class ProductDefinition
	{
		internal ProductDefinition(string id, string storeSpecificId, ProductType type)
		{
			this.id = id;
			this.storeSpecificId = storeSpecificId;
			this.type = type;
		}

		public string id { get; }
		public string storeSpecificId { get; }
		public ProductType type { get; }
	}

	// No store catalogue answers here, so prices and titles are empty.
	public class ProductMetadata
	{
		public decimal localizedPrice => 0m;
		public string isoCurrencyCode => string.Empty;
		public string localizedPriceString => string.Empty;
		public string localizedTitle => string.Empty;
	}

	public class Product
	{
		internal Product(ProductDefinition definition)
		{
			this.definition = definition;
		}

		public ProductDefinition definition { get; }
		public ProductMetadata metadata { get; } = new ProductMetadata();
		/// <summary>
		/// Always true in this stub; in Unity IAP it reflects whether the store offered the product
		/// when it was retrieved.
		/// </summary>
		public bool availableToPurchase => true;
		public string transactionID { get; internal set; }
		public string receipt { get; internal set; }
		public bool hasReceipt => !string.IsNullOrEmpty(receipt);
	}

	public class ProductCollection
	{
		internal ProductCollection(Product[] all)
		{
			this.all = all;
		}

		public Product[] all { get; }
	}

	public class PurchaseEventArgs
	{
		internal PurchaseEventArgs(Product purchasedProduct)
		{
			this.purchasedProduct = purchasedProduct;
		}

		public Product purchasedProduct { get; }
	}

	public interface IStoreListener
	{
		void OnInitialized(IStoreController controller, IExtensionProvider extensions);
		void OnInitializeFailed(InitializationFailureReason error);
		PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e);
		void OnPurchaseFailed(Product i, PurchaseFailureReason p);
	}

	public interface IStoreController
	{
		ProductCollection products { get; }
		void InitiatePurchase(Product product);
	}

	public interface IStoreExtension
	{
	}

	public interface IAppleExtensions : IStoreExtension
	{
		void RestoreTransactions(Action<bool> callback);
	}

	public interface IExtensionProvider
	{
		T GetExtension<T>() where T : IStoreExtension;
	}

	// Store id → product id pairs, written as a collection initializer {{id, store}}.
	public class IDs : IEnumerable<KeyValuePair<string, string>>
	{
		private readonly Dictionary<string, string> byStore = new Dictionary<string, string>();

		public void Add(string id, params string[] stores)
		{
			foreach (var store in stores)
			{
				byStore[store] = id;
			}
		}

		internal string For(string store)
		{
			return byStore.TryGetValue(store, out var id) ? id : null;
		}

		public IEnumerator<KeyValuePair<string, string>> GetEnumerator()
		{
			return byStore.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public class StandardPurchasingModule
	{
		private StandardPurchasingModule()
		{
		}

		// The store the module stands for on the running platform, as Unity IAP names it.
		internal static string StoreName
		{
			get
			{
				switch (Application.platform)
				{
					case RuntimePlatform.Android: return "GooglePlay";
					case RuntimePlatform.IPhonePlayer: return "AppleAppStore";
					default: return "fake";
				}
			}
		}

		public static StandardPurchasingModule Instance()
		{
			return new StandardPurchasingModule();
		}
	}

	public class ConfigurationBuilder
	{
		internal readonly List<ProductDefinition> definitions = new List<ProductDefinition>();

		private ConfigurationBuilder()
		{
		}

		/// <summary>
		/// The module argument is ignored here; in Unity IAP the builder takes the stores it
		/// configures from the modules passed in.
		/// </summary>
		public static ConfigurationBuilder Instance(StandardPurchasingModule module)
		{
			return new ConfigurationBuilder();
		}

		public ConfigurationBuilder AddProduct(string id, ProductType type, IDs storeIDs)
		{
			definitions.RemoveAll(d => d.id == id);
			definitions.Add(new ProductDefinition(id, storeIDs?.For(StandardPurchasingModule.StoreName) ?? id, type));
			return this;
		}
	}

	public static class UnityPurchasing
	{
		// Tests alone may set this: purchases are then paid and go to ProcessPurchase with a receipt this store issued.
		public static bool PaidForTests { get; set; }

		// Receipts this store issued, for CrossPlatformValidator.
		internal static readonly Dictionary<string, (string productID, string transactionID)> issuedReceipts =
			new Dictionary<string, (string, string)>();

		/// <summary>
		/// This calls OnInitialized before Initialize returns and never calls OnInitializeFailed,
		/// whereas in Unity IAP the answer arrives later, once the store has replied.
		/// </summary>
		public static void Initialize(IStoreListener listener, ConfigurationBuilder builder)
		{
			var store = new Store(listener, builder.definitions.Select(d => new Product(d)).ToArray());
			listener.OnInitialized(store, store);
		}

		private class Store : IStoreController, IExtensionProvider, IAppleExtensions
		{
			private readonly IStoreListener listener;

			public Store(IStoreListener listener, Product[] products)
			{
				this.listener = listener;
				this.products = new ProductCollection(products);
			}

			public ProductCollection products { get; }

			public void InitiatePurchase(Product product)
			{
				// The outcome is reported at once, inside InitiatePurchase, whereas Unity IAP
				// reports it later, through the store.
				if (!PaidForTests)
				{
					listener.OnPurchaseFailed(product, PurchaseFailureReason.PaymentDeclined);
					return;
				}
				product.transactionID = Guid.NewGuid().ToString("N");
				product.receipt = Newtonsoft.Json.JsonConvert.SerializeObject(new
				{
					Store = StandardPurchasingModule.StoreName,
					TransactionID = product.transactionID,
					Payload = string.Empty
				});
				issuedReceipts[product.receipt] = (product.definition.storeSpecificId, product.transactionID);
				// The returned PurchaseProcessingResult is not read, so Pending changes nothing
				// here, unlike Unity IAP, where the purchase then stays open until
				// ConfirmPendingPurchase.
				listener.ProcessPurchase(new PurchaseEventArgs(product));
			}

			public T GetExtension<T>() where T : IStoreExtension
			{
				return this is T extension ? extension : default;
			}

			// Nothing was ever paid for, so nothing is restored.
			public void RestoreTransactions(Action<bool> callback)
			{
				callback?.Invoke(true);
			}
		}
	}
}
