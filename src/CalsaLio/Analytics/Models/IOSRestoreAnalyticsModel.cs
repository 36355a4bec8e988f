/*
 * Logs restore purchase events under menu and options. Two click signals, a failure signal and a
 * completion signal each map to one event. A completed restore also sets a stored flag, which
 * RestorePurchasesAnalyticsMediator reads to choose which click signal to dispatch. Clicks after a
 * successful restore are therefore logged under a separate event. Init must run for any of this to
 * happen.
 */
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Signals.IOS;
using CalsaLio.Utils.PlayerPrefs;
using JetBrains.Annotations;

namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class IOSRestoreAnalyticsModel
    {
        [Inject]
        private IAnalyticsService analytics = null;

        [Inject]
        private AnalyticsEventFactory factory = null;

        [Inject]
        private OnRestoreClickAfterRestoreSignal iosRestoreClickAfterRestore = null;

        [Inject]
        private OnRestoreClickSignal iosRestoreClick = null;

        [Inject]
        private OnIOSRestoreCompleteSignal iosRestoreComplete = null;

        [Inject]
        private OnIOSRestoreFailureSignal iosRestoreFailure = null;

        /// <summary>
        /// Stored under a fixed key with a default of false. Only a completed restore sets it, and
        /// nothing here clears it.
        /// </summary>
        private readonly BoolPP isPurchaseRestored = new BoolPP("CalsaLio.Analytics.isPurchaseRestored", false);
        
        public bool IsPurchaseRestored
        {
            get { return isPurchaseRestored; }
            private set { isPurchaseRestored.Value = value; }
        }

        public void Init()
        {
            iosRestoreClickAfterRestore.AddListener(OnIOSRestoreClickedAfterRestore);
            iosRestoreClick.AddListener(OnIOSRestoreClicked);
            iosRestoreFailure.AddListener(OnIOSRestoreFailed);
            iosRestoreComplete.AddListener(OnIOSRestoreCompleted);
        }

        private void OnIOSRestoreClickedAfterRestore()
        {
            OnIOSRestoreEvent(AnalyticsCategory.Menu.Options.RESTORE_IOS_CLICKED_AFTER_RESTORE);
        }

        private void OnIOSRestoreClicked()
        {
            OnIOSRestoreEvent(AnalyticsCategory.Menu.Options.RESTORE_IOS_CLICKED);
        }

        private void OnIOSRestoreFailed()
        {
            OnIOSRestoreEvent(AnalyticsCategory.IApPurchase.RESTORE_IOS_FAILED);
        }

        private void OnIOSRestoreCompleted(ProductInfo productInfo)
        {
            OnIOSRestoreEvent(AnalyticsCategory.IApPurchase.RESTORE_IOS_COMPLETED, productInfo);
            // Set after logging, so the completion event is sent before the flag changes.
            IsPurchaseRestored = true;
        }

        /// <summary>
        /// Only completion passes product info. Its shop ID becomes ST3 and its price in cents the
        /// value, while the other events pass neither.
        /// </summary>
        private void OnIOSRestoreEvent(string eventName, ProductInfo productInfo = null)
        {
            LogAnalytics(eventName, AnalyticsCategory.MENU, AnalyticsCategory.Menu.OPTIONS,
                productInfo == null ? null : productInfo.ShopId,
                productInfo == null ? (int?) null : productInfo.PriceCents);
        }

        /// <summary>
        /// A null ST3 or value is skipped rather than set, so events without product info carry
        /// only the two categories.
        /// </summary>
        private void LogAnalytics(string StandardEventName, string st1, string st2, string st3, int? value)
        {
            AnalyticsEvent analyticsEvent = factory.CreateEvent(StandardEventName).ST1(st1).ST2(st2);
            if (st3 != null)
            {
                analyticsEvent.ST3(st3);
            }
            if (value != null)
            {
                analyticsEvent.Value(value.Value);
            }
            analytics.LogEvent(analyticsEvent);
        }
    }
}
