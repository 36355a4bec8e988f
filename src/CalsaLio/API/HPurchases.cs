/*
 * Gives game code a purchase facade. Availability checks, purchases and localized prices pass
 * straight to the purchases model. Three purchase signals are turned into events carrying the
 * product id, so purchase results arrive later through those events and not as return values of
 * BuyProduct. The constructor subscribes the handlers and the explicit Dispose removes them. Each
 * handler logs any exception thrown during dispatch instead of letting it reach the signal.
 */
using System;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using strange.framework.api;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.API
{
    /// <summary>
    /// Facade that re-raises purchase signals as events keyed by product id. Only products with the
    /// Custom id type reach the events.
    /// </summary>
    public class HPurchases : IDisposable
    {
        private readonly IPurchasesModel purchasesModel;
        
        private readonly OnProductProceedSignal onPurchaseProceedSignal;
        private readonly OnPurchaseCancelSignal onPurchaseCancelSignal;
        private readonly OnPurchaseFailureSignal onPurchaseFailureSignal;

        [PublicAPI]
        public event UnityAction<string> OnPurchaseProceed;

        [PublicAPI]
        public event UnityAction<string> OnPurchaseCanceled;

        [PublicAPI]
        public event UnityAction<string, string> OnPurchaseFailed;

        /// <summary>
        /// Each signal is stored in its field before AddListener, so Dispose can later remove the
        /// same handler from the same instance.
        /// </summary>
        public HPurchases(IInstanceProvider instanceProvider)
        {
            purchasesModel = instanceProvider.GetInstance<IPurchasesModel>();

            onPurchaseProceedSignal = instanceProvider.GetInstance<OnProductProceedSignal>();
            onPurchaseProceedSignal.AddListener(PurchaseProceedSignalHandler);

            onPurchaseCancelSignal = instanceProvider.GetInstance<OnPurchaseCancelSignal>();
            onPurchaseCancelSignal.AddListener(PurchaseCancelSignalHandler);

            onPurchaseFailureSignal = instanceProvider.GetInstance<OnPurchaseFailureSignal>();
            onPurchaseFailureSignal.AddListener(PurchaseFailureSignalHandler);
        }

        /// <summary>
        /// Reached only through an IDisposable reference; the null checks skip signals that were
        /// never set.
        /// </summary>
        void IDisposable.Dispose()
        {
            Debug.Log("[HPurchases] Dispose");
            
            if (onPurchaseProceedSignal != null)
                onPurchaseProceedSignal.RemoveListener(PurchaseProceedSignalHandler);

            if (onPurchaseCancelSignal != null)
                onPurchaseCancelSignal.RemoveListener(PurchaseCancelSignalHandler);

            if (onPurchaseFailureSignal != null) 
                onPurchaseFailureSignal.RemoveListener(PurchaseFailureSignalHandler);
        }
        
        [PublicAPI]
        public bool IsProductAvailable(string productId)
        {
            return purchasesModel.IsProductAvailable(productId);
        }

        [PublicAPI]
        public void BuyProduct(string productId)
        {
            // Returns at once. The outcome comes back as OnPurchaseProceed, OnPurchaseCanceled or
            // OnPurchaseFailed; a product of another id type finishes with no event from this
            // class.
            purchasesModel.BuyProduct(productId);
        }

        [PublicAPI]
        public string GetLocalizedPrice(string productId, bool isoFormat = true)
        {
            // isoFormat defaults to true and is forwarded unchanged.
            return purchasesModel.GetLocalizedPrice(productId, isoFormat);
        }

        private void PurchaseProceedSignalHandler(ProductInfo productInfo)
        {
            try
            {
                // The id type check sits inside the try, so a fault while reading productInfo is
                // logged as well.
                if (productInfo.idType == ProductIdType.Custom)
                    OnPurchaseProceed.Dispatch(productInfo.ProductId);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        private void PurchaseCancelSignalHandler(ProductInfo productInfo)
        {
            try
            {
                if (productInfo.idType == ProductIdType.Custom)
                    OnPurchaseCanceled.Dispatch(productInfo.ProductId);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        private void PurchaseFailureSignalHandler(ProductInfo productInfo, string failureMessage)
        {
            try
            {
                if (productInfo.idType == ProductIdType.Custom)
                    OnPurchaseFailed.Dispatch(productInfo.ProductId, failureMessage);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }
    }
}
