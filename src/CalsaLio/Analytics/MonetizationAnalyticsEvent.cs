/*
 * An analytics event that always carries a purchase price in cents under the "cents" parameter.
 * The private constructor means instances come only from Create.
 */
using UnityEngine;

namespace CalsaLio.Analytics
{
    /// <summary>
    /// контейнер с данными события монетизации поставляемы аналитикой
    /// </summary>
    public class MonetizationAnalyticsEvent : AnalyticsEvent
    {
        private const string CENTS_KEY = "cents";

        private MonetizationAnalyticsEvent(string eventName, int cents)
            : base(eventName)
        {
            // Stored as a boxed int, which is why Cents unboxes with (int) and falls back to 0
            // when the key is missing.
            parameters.Add(CENTS_KEY, cents);
        }

        /// <summary>
        /// цена покупки
        /// </summary>
        public int Cents => parameters.ContainsKey(CENTS_KEY) ? (int) parameters[CENTS_KEY] : 0;

        public static MonetizationAnalyticsEvent Create(string eventName, int cents)
        {
            return new MonetizationAnalyticsEvent(eventName, cents);
        }
    }
}
