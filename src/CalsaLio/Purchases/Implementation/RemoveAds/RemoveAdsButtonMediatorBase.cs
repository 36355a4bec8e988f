/*
 * Drives a remove-ads button. On registration it polls the product state every few seconds of real
 * time until the state is anything other than not-available-to-purchase, and each poll recolours,
 * enables, disables or hides the button. A click shows the async loader with the configured
 * timeout, then starts buying the remove-ads product. Proceed, failure and cancel signals for that
 * product hide the loader again, and a proceed also switches the button to its purchased look.
 * Listeners and the polling coroutine are set up in OnRegister and torn down in OnRemove.
 */
using System.Collections;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.Configs;
using CalsaLio.AsyncLoader;
using CalsaLio.Config;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils;
using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Purchases.Implementation.RemoveAds
{
    public abstract class RemoveAdsButtonMediatorBase<T> : HButtonMediator<T> where T : HButton
    {
        /// <summary>
        /// Seconds between state polls. WaitForSecondsRealtime is used, so the wait does not scale
        /// with Time.timeScale.
        /// </summary>
        private const float REFRESHING_DELAY = 5f;

        [Inject]
        protected IPurchasesModel                    purchasesModel;
        [Inject]
        protected IAdsEnabledModel                   adsModel;
        [Inject]
        protected IConfigService                     config;
        [Inject]
        protected OnProductProceedSignal             onProductProceed;
        [Inject]
        protected OnPurchaseFailureSignal            onPurchaseFailure;
        [Inject]
        protected OnPurchaseCancelSignal             onPurchaseCancel;
        [Inject]
        protected IAsyncLoaderModel                  asyncLoader;

        private Coroutine       refreshingStateCoroutine;
        /// <summary>
        /// Holds the first non-null result of GetConfig, which is reused for every later read of
        /// removeAdsConfig.
        /// </summary>
        private RemoveAdsConfig removeAdsConfigCache;

        protected RemoveAdsConfig removeAdsConfig
        {
            get
            {
                // A null result leaves the cache empty, so the next read asks the config service
                // again.
                if (removeAdsConfigCache == null)
                {
                    removeAdsConfigCache = config.GetConfig<RemoveAdsConfig>();
                }

                return removeAdsConfigCache;
            }
        }

        public override void OnRegister()
        {
            base.OnRegister();

            // The handle is kept so OnRemove can stop polling. The coroutine sets it back to null
            // when its loop ends.
            refreshingStateCoroutine = CoroutineManager.StartCoroutine(RefreshStateCoroutine());

            onProductProceed.AddListener(OnProductProcceded);
            onPurchaseFailure.AddListener(OnPurchaseFailed);
            onPurchaseCancel.AddListener(OnPurchaseCanceled);
        }

        public override void OnRemove()
        {
            base.OnRemove();

            onProductProceed.RemoveListener(OnProductProcceded);
            onPurchaseFailure.RemoveListener(OnPurchaseFailed);
            onPurchaseCancel.RemoveListener(OnPurchaseCanceled);

            // The handle is null once polling has finished, so only a still-running coroutine is
            // stopped.
            if (refreshingStateCoroutine != null)
            {
                CoroutineManager.StopCoroutine(refreshingStateCoroutine);
            }
        }

        protected override void OnClick()
        {
            // The loader shown here is hidden only when a proceed, failure or cancel signal
            // carries the remove-ads product. Signals for other products leave it up.
            asyncLoader.TryShow(removeAdsConfig.BlockingAnimationTimeout);
            purchasesModel.BuyProduct(ProductIdType.RemoveAds);
        }

        private IEnumerator RefreshStateCoroutine()
        {
            // Only NotAvailableToPurchase repeats the loop. Purchased, NotEnabled and
            // AvailableToPurchase end polling for good, so later changes are not picked up here.
            while (RefreshState() == PurchaseState.NotAvailableToPurchase)
            {
                yield return new WaitForSecondsRealtime(REFRESHING_DELAY);
            }

            refreshingStateCoroutine = null;
        }

        /// <summary>
        /// Checks run in order, and the first match decides. Ads disabled means purchased.
        /// Otherwise normal colours are applied, a config-disabled button is hidden, an unavailable
        /// product disables the button, and anything else enables it. Example: ads on, button
        /// enabled in config, product not yet available gives normal colours, a disabled button,
        /// and a return value that makes the coroutine wait and poll again.
        /// </summary>
        private PurchaseState RefreshState()
        {
            if (!adsModel.AreAdsEnabled)
            {
                SetStatusToPurchased();

                return PurchaseState.Purchased;
            }

            // Normal colours are applied only after the purchased branch has returned, so they
            // never overwrite the purchased colours set in that branch.
            ColorBlock defaultColors = removeAdsConfig.ButtonColors.NormalStateColors;
            View.SetButtonColors(defaultColors);

            if (!removeAdsConfig.IsButtonEnabled)
            {
                Hide();

                return PurchaseState.NotEnabled;
            }

            if (!purchasesModel.IsProductAvailable(ProductIdType.RemoveAds))
            {
                View.DisableButton();

                return PurchaseState.NotAvailableToPurchase;
            }

            View.EnableButton();

            return PurchaseState.AvailableToPurchase;
        }

        /// <summary>
        /// Runs for every proceeded product. Both helpers ignore products other than remove-ads.
        /// </summary>
        private void OnProductProcceded(ProductInfo productInfo)
        {
            TrySetStatusOnPurchase(productInfo);
            TryHideAsyncLoader(productInfo);
        }

        private void TrySetStatusOnPurchase(ProductInfo productInfo)
        {
            if (IsRemoveAdsProduct(productInfo))
            {
                SetStatusToPurchased();
            }
        }

        private void SetStatusToPurchased()
        {
            ColorBlock inactiveColors = removeAdsConfig.ButtonColors.PurchasedStateColors;
            View.SetButtonColors(inactiveColors);
            View.DisableButton();
        }

        private void OnPurchaseFailed(ProductInfo productInfo, string message)
        {
            TryHideAsyncLoader(productInfo);
        }

        private void OnPurchaseCanceled(ProductInfo productInfo)
        {
            TryHideAsyncLoader(productInfo);
        }

        private void TryHideAsyncLoader(ProductInfo productInfo)
        {
            if (IsRemoveAdsProduct(productInfo))
            {
                asyncLoader.TryHide();
            }
        }

        private bool IsRemoveAdsProduct(ProductInfo productInfo)
        {
            // Null-safe, so a signal without product info is treated as some other product.
            return productInfo != null && productInfo.idType.Equals(ProductIdType.RemoveAds);
        }

        /// <summary>
        /// Reached from RefreshState when the config disables the button.
        /// </summary>
        protected override void Hide()
        {
            View.Hide(false);
        }
    }
}
