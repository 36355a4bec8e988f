/*
 * Forwards events to Firebase Analytics by converting every parameter entry into a Firebase
 * Parameter. Monetization events take the same path as ordinary ones, so cents reaches Firebase as
 * a plain int parameter.
 */
using Firebase.Analytics;
using Debug = UnityEngine.Debug;

namespace CalsaLio.Analytics.Services
{
    public class FirebaseAnayticsService : IAnalyticsService
    {
        public void LogEvent(AnalyticsEvent e)
        {
            FirebaseAnalytics.LogEvent(e.EventName, GetParameters(e));
        }

        public void LogMonetizationEvent(MonetizationAnalyticsEvent e)
        {
            FirebaseAnalytics.LogEvent(e.EventName, GetParameters(e));
        }

        private static Parameter[] GetParameters(AnalyticsEvent e)
        {
            // The array has one slot per parameter and is filled in the dictionary's enumeration
            // order.
            var parameters = new Parameter[e.parameters.Count];
            int index = 0;
            
            foreach (var parameter in e.parameters)
            {
                if (parameter.Value is bool)
                {
                    // Booleans are sent as their string form, "True" or "False".
                    parameters[index] = new Parameter(parameter.Key, parameter.Value.ToString());
                }
                else if (parameter.Value is string s)
                {
                    parameters[index] = new Parameter(parameter.Key, s);
                }
                else if (parameter.Value is int i)
                {
                    parameters[index] = new Parameter(parameter.Key, i);
                }
                else if (parameter.Value is double d)
                {
                    parameters[index] = new Parameter(parameter.Key, d);
                }
                else
                {
                    // Any type other than bool, string, int or double gets no Parameter here and
                    // is reported only through this error log.
                    Debug.LogErrorFormat("[FirebaseAnalytics] Incorrect type: {0}.", parameter.Value.GetType());
                }
                
                index++;
            }

            return parameters;
        }
    }
}
