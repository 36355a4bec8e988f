/*
 * Drives Unity IAP. Init reads ProductsConfig, registers each product with a ConfigurationBuilder
 * and starts UnityPurchasing, which later calls back into the IStoreListener methods. After
 * OnInitialized stores the controller and the loaded products, BuyProduct, IsProductAvailable and
 * GetLocalizedPrice resolve a ProductInfo from the config and match it by ProductId against those
 * products. ProcessPurchase validates the receipt outside the Editor and routes the result: a
 * purchase started in this session goes out as a success, anything else as a Google Play or iOS
 * restore. Failures and cancellations arrive through OnPurchaseFailed, and RestorePurchases starts
 * Apple restores.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Ads.Implementation;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Signals;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Purchasing;

using UnityEngine.Purchasing.Security;
using CalsaLio.Config;
using CalsaLio.Purchases.Implementation.Configs;
using CalsaLio.Purchases.Implementation.Signals.IOS;
using CalsaLio.Utils;
using CalsaLio.Utils.Extensions;

namespace CalsaLio.Purchases.Implementation.Models
{
    [UsedImplicitly]
    public class PurchasesModel : IPurchasesModel, IStoreListener
    {
        [Inject]
        private IConfigService config;

        /// <summary>
        /// Outgoing signals. BuyProduct, ProcessPurchase, OnPurchaseFailed and AppleRestoreCallback
        /// decide which one fires.
        /// </summary>
        [Inject] private OnPurchaseSuccessSignal onPurchaseSuccess;
        [Inject] private OnPurchaseFailureSignal onPurchaseFailure;
        [Inject] private OnPurchaseCancelSignal onPurchaseCancel;
        [Inject] private OnPurchaseInitSignal onPurchaseInit;
        [Inject] private OnGPPurchaseRestoreSignal onPurchaseRestore;
        [Inject] private OnIOSRestoreCompleteSignal iosRestoreComplete;
        [Inject] private OnIOSRestoreFailureSignal iosRestoreFailure;

        private IStoreController storeController;
        private IExtensionProvider storeExtensionProvider;
        /// <summary>
        /// Holds products whose purchase BuyProduct started and that are not yet resolved.
        /// ProcessPurchase searches it by transaction id to tell a purchase made here from a
        /// restored or redelivered one, and both ProcessPurchase and OnPurchaseFailed remove
        /// entries.
        /// </summary>
        private readonly List<Product> sessionProducts = new List<Product>();

        /// <summary>
        /// Snapshot of storeController.products.all taken in OnInitialized. TryGetProduct searches
        /// only this array, so no product is found before that callback.
        /// </summary>
        private Product[] loadedProducts;
        /// <summary>
        /// Assigned in Init; until then both GetProductInfo overloads return null.
        /// </summary>
        private ProductsConfig productsConfig;

        /// <summary>
        /// Becomes true only inside OnInitialized, not when Init returns, because
        /// UnityPurchasing.Initialize reports its result asynchronously.
        /// </summary>
        private bool IsInitialized =>
            storeController != null &&
            storeExtensionProvider != null;

        public void Init()
        {
            // Initialization is guarded so the store is set up only once per model.
            if (IsInitialized)
            {
                return;
            }

            Debug.Log("[PurchasesModel] Initializing...");
            var builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());

            productsConfig = config.GetConfig<ProductsConfig>();
            // A missing config or product list still starts initialization, just with no products
            // registered.
            if (productsConfig != null && productsConfig.products != null)
            {
                AddProductsToBuilder(productsConfig.products, builder);
            }

            Debug.Log("[PurchasesModel] Unity purchasing builder initializing...");
            // Passes this object as the listener; the outcome arrives later in OnInitialized or
            // OnInitializeFailed.
            UnityPurchasing.Initialize(this, builder);
        }

        public void BuyProduct(ProductIdType productIdType)
        {
            BuyProduct(GetProductInfo(productIdType));
        }

        public void BuyProduct(string productId)
        {
            BuyProduct(GetProductInfo(productId));
        }

        private void BuyProduct(ProductInfo productInfo)
        {
            if (productInfo == null)
            {
                Debug.LogWarning("[PurchasesModel] BuyProduct FAIL. ProductInfo is null");
                return;
            }

            if (!IsInitialized)
            {
                Debug.LogWarning("[PurchasesModel] BuyProduct FAIL. Not initialized.");
                return;
            }

            Product product = TryGetProduct(productInfo);
            if (product != null && product.availableToPurchase)
            {
                // The product is recorded before InitiatePurchase so the entry already exists when
                // ProcessPurchase arrives. onPurchaseInit is raised before the store's purchase
                // flow begins.
                sessionProducts.Add(product);
                onPurchaseInit.Dispatch(productInfo);
                storeController.InitiatePurchase(product);
            }
            else
            {
                Debug.LogWarningFormat(
                    "[PurchasesModel] BuyProduct: FAIL. Not purchasing product, either is not found or is not available for purchase. Product: {0} {1}",
                    productInfo.idType, productInfo.ProductId);
            }
        }

        public bool IsProductAvailable(ProductIdType productIdType)
        {
            return IsProductAvailable(GetProductInfo(productIdType));
        }

        public bool IsProductAvailable(string productId)
        {
            return IsProductAvailable(GetProductInfo(productId));
        }
        
        /// <summary>
        /// Returns false when products are not loaded yet, the ProductInfo is null, no loaded
        /// product has that ProductId, or the store marks the product unavailable.
        /// </summary>
        private bool IsProductAvailable(ProductInfo productInfo)
        {
            var product = TryGetProduct(productInfo);
            return product != null && product.availableToPurchase;
        }

        public string GetLocalizedPrice(ProductIdType productIdType, bool isoFormat)
        {
            return GetLocalizedPrice(GetProductInfo(productIdType), isoFormat);
        }
        
        public string GetLocalizedPrice(string productId, bool isoFormat)
        {
            return GetLocalizedPrice(GetProductInfo(productId), isoFormat);
        }
        
        /// <summary>
        /// Store metadata is used when the product is loaded and available; the ISO form joins
        /// amount and currency code with no space, so 0.99 and EUR give "0.99EUR". Otherwise
        /// ProductInfo's price is used: 199 cents gives "$1.99" or "1.99USD", and 100 cents gives
        /// "$1" because PriceDollars is a double formatted without fixed decimals.
        /// </summary>
        private string GetLocalizedPrice(ProductInfo productInfo, bool isoFormat)
        {
            if (IsProductAvailable(productInfo))
            {
                var product = TryGetProduct(productInfo);
                return isoFormat
                    ? product.metadata.localizedPrice + product.metadata.isoCurrencyCode
                    : product.metadata.localizedPriceString;
            }

            // Whether to product is not available or it's not loaded just use ProductInfo data
            return isoFormat
                ? productInfo.PriceDollars + "USD"
                : "$" + productInfo.PriceDollars;
        }

        public void RestorePurchases()
        {
            if (!IsInitialized)
            {
                Debug.LogWarning("[PurchasesModel] RestorePurchases FAIL. Not initialized.");
                return;
            }

            // Restore is started only on iOS and macOS, through the Apple extension. The callback
            // reports only success or failure; the restored products themselves reach
            // ProcessPurchase.
            if (Application.platform == RuntimePlatform.IPhonePlayer ||
                Application.platform == RuntimePlatform.OSXPlayer)
            {
                Debug.Log("[PurchasesModel] RestorePurchases started ...");

                var apple = storeExtensionProvider.GetExtension<IAppleExtensions>();
                apple.RestoreTransactions(AppleRestoreCallback);
            }
            else if (Application.platform == RuntimePlatform.Android)
            {
                Debug.LogWarning(
                    "[PurchasesModel] RestorePurchases triggered on Android. This in unexpected behaviour since Android platform restores it automatically.");
            }
            else
            {
                Debug.LogWarningFormat("[PurchasesModel] RestorePurchases FAIL. Not supported on this platform. Current = {0}", Application.platform);
            }
        }

        // IStoreListener
        void IStoreListener.OnInitialized(IStoreController controller, IExtensionProvider extensions)
        {
            Debug.Log("[PurchasesModel] OnInitialized: PASS");
            // Storing both references makes IsInitialized true, which unblocks buying and
            // restoring.
            storeController = controller;
            storeExtensionProvider = extensions;

            // Extra debug trace
            string trace = string.Empty;
            // Builds a log of id, store-specific id and availability, one line per product; it
            // does not change any state.
            foreach (Product product in storeController.products.all)
            {
                trace += "id: " + product.definition.id +
                         ", storeId: " + product.definition.storeSpecificId +
                         ", isAvailableToPurchase: " + product.availableToPurchase +
                         "\n";
            }

            loadedProducts = storeController.products.all;
            Debug.Log("[PurchasesModel] products received: \n" + trace);
        }

        void IStoreListener.OnInitializeFailed(InitializationFailureReason error)
        {
            // The failure is only logged. The controller stays null, so BuyProduct and
            // RestorePurchases keep returning early.
            Debug.Log("[PurchasesModel] OnInitializeFailed InitializationFailureReason:" + error);
        }

        PurchaseProcessingResult IStoreListener.ProcessPurchase(PurchaseEventArgs args)
        {
            bool validPurchase = true; // Presume valid for platforms with no R.V.

            // In the Editor, validation is skipped entirely and every purchase counts as valid.
            if (!Application.isEditor)
            {
                Debug.LogFormat("[PurchasesModel] Process Purchase");

                // Prepare the validator with the secrets we prepared in the Editor
                // obfuscation window.
                var validator = new CrossPlatformValidator(GooglePlayTangle.Data(),
                    AppleTangle.Data(), Application.identifier);

                try
                {
                    // On Google Play, result has a single product ID.
                    // On Apple stores, receipts contain multiple products.
                    var result = validator.Validate(args.purchasedProduct.receipt);
                    // The purchase is valid only if some receipt entry's productID equals the
                    // purchased product's store-specific id. For example, an Apple receipt that
                    // lists only two other products gives false, and its entries are then logged.
                    validPurchase =
                        Array.Exists(result, receipt => receipt.productID.Equals(args.purchasedProduct.definition.storeSpecificId));

                    if (!validPurchase)
                    {
                        Debug.LogFormat(
                            "[PurchasesModel] Validation failed, can't find such product in the receipt \n Purchased productId: {0}, transactionId: {1}",
                            args.purchasedProduct.definition.id, args.purchasedProduct.transactionID);
                        foreach (IPurchaseReceipt productReceipt in result)
                        {
                            Debug.LogFormat("Receipt productId: {0}, transactionId: {1}", productReceipt.productID,
                                productReceipt.transactionID);
                        }
                    }
                }
                catch (IAPSecurityException)
                {
                    Debug.Log("[PurchasesModel] Invalid receipt, not unlocking content");
                    // A receipt that fails validation, or any other exception from the validator,
                    // marks the purchase invalid instead of letting the exception escape the store
                    // callback.
                    validPurchase = false;
                }
                catch (Exception e)
                {
                    Debug.LogError(e);
                    validPurchase = false;
                }
            }

            if (validPurchase)
            {
                // A valid purchase whose id is not in ProductsConfig raises no signal at all.
                ProductInfo productInfo = GetProductInfo(args.purchasedProduct.definition.id);
                if (productInfo != null)
                {
                    Debug.LogFormat("[PurchasesModel] Purchase validated. Product id: {0} Transaction id: {1}",
                        args.purchasedProduct.definition.id, args.purchasedProduct.transactionID);
                    Product sessionProduct =
                        sessionProducts.FirstOrDefault(p => string.Equals(p.transactionID, args.purchasedProduct.transactionID));
                    if (sessionProduct != null)
                    {
                        // This is a common case when processing the product. In that case, since product was in sessionProducts we
                        // propagate that the product is purchased  as OnPurchaseSuccessSignal
                        sessionProducts.Remove(sessionProduct);
                        onPurchaseSuccess.Dispatch(productInfo);
                    }
                    else
                    {
                        // No session match means the purchase was not started here. Android
                        // reports it as a Google Play restore and iPhone as an iOS restore; other
                        // platforms raise nothing.
                        if (Application.platform == RuntimePlatform.Android)
                        {
                            // If the product was already restored by GooglePlay(since it is implicit by design),
                            // we propagate it in a different signal
                            onPurchaseRestore.Dispatch(productInfo);
                        }
                        else if (Application.platform == RuntimePlatform.IPhonePlayer)
                        {
                            iosRestoreComplete.Dispatch(productInfo);
                        }
                    }
                }
            }

            // Returned on every path, including invalid receipts and unknown products, so the
            // transaction is never left pending with Unity IAP.
            return PurchaseProcessingResult.Complete;
        }

        void IStoreListener.OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
        {
            Debug.LogFormat("[PurchasesModel] OnPurchaseFailed: {1}. Product Id: {0}", product.definition.id,
                failureReason);
            // Drops the pending session entry. A user cancellation goes to onPurchaseCancel; any
            // other reason goes to onPurchaseFailure with the reason's name. productInfo is null
            // if the id is not in ProductsConfig.
            sessionProducts.Remove(product);
            ProductInfo productInfo = GetProductInfo(product.definition.id);
            if (failureReason == PurchaseFailureReason.UserCancelled)
            {
                onPurchaseCancel.Dispatch(productInfo);
            }
            else
            {
                onPurchaseFailure.Dispatch(productInfo, failureReason.ToString());
            }
        }

        /// <summary>
        /// The loaded-products check runs first, so before initialization only that warning is
        /// logged. Matching uses ProductId against the store's product id, not ShopId.
        /// </summary>
        private Product TryGetProduct(ProductInfo productInfo)
        {
            if (loadedProducts == null || loadedProducts.Length == 0)
            {
                Debug.LogWarning("[PurchasesModel] There are no loaded products available");
                return null;
            }

            if (productInfo == null)
            {
                Debug.LogWarning(
                    "[PurchasesModel] Could not find product info with id or enum specified. Check your ProductsConfigs.");
                return null;
            }

            // Find product by product id (or shop id)
            Product result = loadedProducts.FirstOrDefault(p => p.definition.id == productInfo.ProductId);
            return result;
        }

        /// <summary>
        /// A false result raises iosRestoreFailure. A true result raises nothing here, because
        /// ProcessPurchase announces each restored product.
        /// </summary>
        void AppleRestoreCallback(bool result)
        {
            // Fail state
            if (!result)
            {
                iosRestoreFailure.Dispatch();
            }

            Debug.LogFormat(
                "[PurchasesModel] RestorePurchases continuing:  {0}. If no further messages, no purchases available to restore.",
                result);
        }

        /// <summary>
        /// On Android and iPhone, each product gets an IDs entry that maps its ShopId to that
        /// store's name, so the store is queried by the platform id while the product stays keyed
        /// by ProductId. Elsewhere ids is null and only ProductId is registered.
        /// </summary>
        private void AddProductsToBuilder(IEnumerable<ProductInfo> products, ConfigurationBuilder builder)
        {
            var storeName = GetStoreName();
            foreach (var product in products)
            {
                var ids = storeName.IsNotEmpty()
                    ? new IDs
                    {
                        {
                            product.ShopId, storeName
                        }
                    }
                    : null;
                builder.AddProduct(product.ProductId, product.type.GetPurchasingType(), ids);
            }
        }

        private ProductInfo GetProductInfo(ProductIdType productIdType)
        {
            return productsConfig != null ? productsConfig.GetProductInfo(productIdType) : null;
        }

        private ProductInfo GetProductInfo(string productId)
        {
            return productsConfig != null ? productsConfig.GetProductInfo(productId) : null;
        }

        /// <summary>
        /// Returns the Unity IAP store names for Google Play and the Apple App Store, or null on
        /// any other platform.
        /// </summary>
        private string GetStoreName()
        {
            string storeName = null;
            if (Application.platform == RuntimePlatform.Android)
            {
                storeName = "GooglePlay";
            }
            else if (Application.platform == RuntimePlatform.IPhonePlayer)
            {
                storeName = "AppleAppStore";
            }

            return storeName;
        }
    }
}
