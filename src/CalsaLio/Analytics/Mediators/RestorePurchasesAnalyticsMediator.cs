/*
 * Turns a restore purchases click into one of two signals and logs nothing itself.
 * IOSRestoreAnalyticsModel listens to both signals and logs the matching event.
 */
using CalsaLio.Analytics.Models;
using CalsaLio.Purchases.Implementation.RestorePurchases;
using CalsaLio.Purchases.Implementation.Signals.IOS;
using CalsaLio.Strange;

namespace CalsaLio.Analytics.Mediators
{
    public class RestorePurchasesAnalyticsMediator : HButtonMediator<RestorePurchasesButton>
    {
        [Inject]
        private OnRestoreClickSignal restoreClicked = null;
        
        [Inject]
        private OnRestoreClickAfterRestoreSignal restoreClickedAfterRestore = null;

        [Inject]
        private IOSRestoreAnalyticsModel restoreAnalyticsModel = null;

        protected override void OnClick()
        {
            // True after a completed restore has set the model's stored flag. Until then every
            // click dispatches the plain click signal.
            if (restoreAnalyticsModel.IsPurchaseRestored)
            {
                restoreClickedAfterRestore.Dispatch();
            }
            else
            {
                restoreClicked.Dispatch();
            }
        }
    }
}
