/*
 * Shows the restore button only when the platform is iPhone player and hides it everywhere else. A
 * click, while not every restorable is applied, shows the async loader using the remove-ads
 * config's timeout and asks the purchases model to restore. A Google Play restore signal, an iOS
 * restore completion or an iOS restore failure each hide the loader. Listeners are added in
 * OnRegister and removed in OnRemove before the base cleanup runs.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Signals.IOS;
using CalsaLio.Strange;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Purchases.Implementation.RestorePurchases
{
    using AsyncLoader;
    using Ads.Configs;
    using Config;
    using Signals;

    public class RestorePurchasesButtonMediator : HButtonMediator<RestorePurchasesButton>
    {
        [Inject]
        private IPurchasesModel purchasesModel;

        [Inject]
        private IAsyncLoaderModel asyncLoader;

        [Inject]
        private IRestorablePurchasesStateModel restorablePurchasesStateModel;

        [Inject]
        private IConfigService configService;

        [Inject]
        private OnGPPurchaseRestoreSignal onGPPurchaseRestore;

        [Inject]
        private OnIOSRestoreCompleteSignal onIOSRestoreComplete;

        [Inject]
        private OnIOSRestoreFailureSignal onIOSRestoreFailure;

        public override void OnRegister()
        {
            base.OnRegister();

            onGPPurchaseRestore.AddListener(OnGPPurchaseRestored);
            onIOSRestoreComplete.AddListener(OnIOSRestoreCompleted);
            onIOSRestoreFailure.AddListener(OnIOSRestoreFailed);

            TryShow();
        }

        protected override void OnClick()
        {
            // When everything restorable is already applied, a click does nothing: no loader and
            // no restore request.
            if (!restorablePurchasesStateModel.AreAllRestorablesApplied())
            {
                // The loader timeout comes from RemoveAdsConfig, the same value the remove-ads
                // button uses.
                RemoveAdsConfig config = configService.GetConfig<RemoveAdsConfig>();
                asyncLoader.TryShow(config.BlockingAnimationTimeout);
                purchasesModel.RestorePurchases();
            }
        }

        private void TryShow()
        {
            if(ApplicationUtil.Platform == RuntimePlatform.IPhonePlayer)
            {
                View.Show(0);
            }
            else
            {
                View.Hide(false);
            }
        }

        private void OnIOSRestoreFailed()
        {
            asyncLoader.TryHide();
        }

        private void OnIOSRestoreCompleted(ProductInfo productInfo)
        {
            asyncLoader.TryHide();
        }

        /// <summary>
        /// Runs once per restored product, so restoring several products calls TryHide several
        /// times.
        /// </summary>
        private void OnGPPurchaseRestored(ProductInfo productInfo)
        {
            asyncLoader.TryHide();
        }

        public override void OnRemove()
        {
            // Listeners are removed before base.OnRemove, which mirrors the order used in
            // OnRegister.
            onGPPurchaseRestore.RemoveListener(OnGPPurchaseRestored);
            onIOSRestoreComplete.RemoveListener(OnIOSRestoreCompleted);
            onIOSRestoreFailure.RemoveListener(OnIOSRestoreFailed);

            base.OnRemove();
        }
    }
}
