/*
 * One analytics event: a name and its parameters, filled through fluent calls. ST1, ST2 and ST3
 * name the event's category, subcategory and context; Value is its number.
 */
using System.Collections.Generic;
using System.Linq;

namespace CalsaLio.Analytics
{
    public class AnalyticsEvent
    {
        public const string ST1_KEY = "st1";
        public const string ST2_KEY = "st2";
        public const string ST3_KEY = "st3";
        public const string VALUE_KEY = "value";

        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();

        public string EventName { get; }

        protected AnalyticsEvent(string eventName)
        {
            EventName = eventName;
        }

        public static AnalyticsEvent Create(string eventName)
        {
            return new AnalyticsEvent(eventName);
        }

        public AnalyticsEvent ST1(string st1) => Parameter(ST1_KEY, st1);

        public AnalyticsEvent ST2(string st2) => Parameter(ST2_KEY, st2);

        public AnalyticsEvent ST3(string st3) => Parameter(ST3_KEY, st3);

        public AnalyticsEvent Value(int value) => Parameter(VALUE_KEY, value);

        public AnalyticsEvent Parameter(string name, string value) => Set(name, value);

        public AnalyticsEvent Parameter(string name, int value) => Set(name, value);

        public AnalyticsEvent Parameter(string name, double value) => Set(name, value);

        public AnalyticsEvent Parameter(string name, bool value) => Set(name, value);

        /// <summary>
        /// Kept as a double, the floating type the backends take.
        /// </summary>
        public AnalyticsEvent Parameter(string name, float value) => Set(name, (double) value);

        private AnalyticsEvent Set(string name, object value)
        {
            parameters[name] = value;
            return this;
        }

        public override string ToString()
        {
            return EventName + " {" + string.Join(", ", parameters.Select(p => p.Key + ": " + p.Value)) + "}";
        }
    }
}
