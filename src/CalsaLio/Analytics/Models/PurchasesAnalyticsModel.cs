/*
 * Reports each in-app purchase stage to analytics. Init subscribes to the init, success, failure,
 * cancel and restore signals. Each stage becomes an event named after it ("attempt", "completed",
 * "failed", "cancelled"), with ST1 "iap_purchase", the shop ID as ST2 and the price in cents as
 * value. A successful purchase also sends a separate af_purchase revenue event. Restores are
 * logged under their own name with ST1 "menu".
 */
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Signals;
using JetBrains.Annotations;

// ReSharper disable once CheckNamespace
namespace CalsaLio.Analytics.Models
{
    [UsedImplicitly]
    public class PurchasesAnalyticsModel
    {
        [Inject] private IAnalyticsService analytics;
        [Inject] private AnalyticsEventFactory factory;
        [Inject] private OnPurchaseSuccessSignal purchaseSuccess;
        [Inject] private OnPurchaseFailureSignal purchaseFailure;
        [Inject] private OnPurchaseCancelSignal purchaseCancel;
        [Inject] private OnPurchaseInitSignal purchaseInit;
        [Inject] private OnGPPurchaseRestoreSignal purchaseRestore;

        public void Init()
        {
            purchaseSuccess.AddListener(OnPurchaseSuccess);
            purchaseFailure.AddListener(OnPurchaseFailure);
            purchaseCancel.AddListener(OnPurchaseCancel);
            purchaseInit.AddListener(OnPurchaseInitiated);
            purchaseRestore.AddListener(OnPurchaseRestored);
        }

        void OnPurchaseInitiated(ProductInfo productInfo)
        {
            LogPurchaseEvent(productInfo, AnalyticsCategory.IApPurchase.ATTEMPT);
        }

        void OnPurchaseSuccess(ProductInfo productInfo)
        {
            LogPurchaseEvent(productInfo, AnalyticsCategory.IApPurchase.COMPLETED);
            // Built with AnalyticsEvent.Create rather than the factory; it carries the dollar
            // price and a fixed "USD" currency.
            LogAppsFlyerEvent(productInfo.PriceDollars);
        }

        void OnPurchaseFailure(ProductInfo productInfo, string message)
        {
            LogPurchaseEvent(productInfo, AnalyticsCategory.IApPurchase.FAILED);
        }

        void OnPurchaseCancel(ProductInfo productInfo)
        {
            LogPurchaseEvent(productInfo, AnalyticsCategory.IApPurchase.CANCELLED);
        }

        private void OnPurchaseRestored(ProductInfo productInfo)
        {
            // Passes the shop ID in the third string slot with no second one, and has no null
            // check on productInfo.
            LogAnalytics(AnalyticsCategory.IApPurchase.RESTORE_GP, AnalyticsCategory.MENU, null, productInfo.ShopId, productInfo.PriceCents);
        }

        private void LogPurchaseEvent(ProductInfo productInfo, string eventName)
        {
            // A null product drops the event without logging.
            if (productInfo == null) return;
            LogAnalytics(eventName, AnalyticsCategory.IAP_PURCHASE, productInfo.ShopId, null, productInfo.PriceCents);
        }

        void LogAppsFlyerEvent(double localizedPriceDollars)
        {
            analytics.LogEvent(
                AnalyticsEvent
                    .Create(AnalyticsCategory.IApPurchase.APPS_FLYER_PURCHASE)
                    .Parameter(AnalyticsCategory.IApPurchase.Params.APPS_FLYER_REVENUE, localizedPriceDollars)
                    .Parameter(AnalyticsCategory.IApPurchase.Params.APPS_FLYER_CURRENCY, "USD"));
        }

        /// <summary>
        /// Null and empty strings both count as absent. Value is added only when positive, so a
        /// product priced at 0 cents is logged without a value.
        /// </summary>
        void LogAnalytics(string StandardEventName, string st1, string st2, string st3, int value)
        {
            var analyticsEvent =
                factory
                    .CreateEvent(StandardEventName)
                    .ST1(st1);
            if (!string.IsNullOrEmpty(st2)) analyticsEvent.ST2(st2);
            if (!string.IsNullOrEmpty(st3)) analyticsEvent.ST3(st3);
            if (value > 0) analyticsEvent.Value(value);

            analytics.LogEvent(analyticsEvent);
        }
    }
}
