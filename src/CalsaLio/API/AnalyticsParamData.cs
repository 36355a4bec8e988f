/*
 * Wraps an analytics parameter whose type is known only at run time and adds it to an event
 * through the Parameter overload that matches its type.
 */
using CalsaLio.Analytics;
using UnityEngine;

namespace CalsaLio.API
{
    public struct AnalyticsParamData
    {
        private readonly string name;
        private readonly object value;

        public AnalyticsParamData(string name, object value)
        {
            this.name = name;
            this.value = value;
        }

        public void TryAddToEvent(AnalyticsEvent eventData)
        {
            // The checks run in order and the first match wins. A null value matches none of them
            // and is only logged. Long and uint values are sent as float, whose 24-bit mantissa
            // rounds large numbers: 16777217 becomes 16777216.
            if (value is bool boolVal)
                eventData.Parameter(name, boolVal);
            else if (value is int intVal)
                eventData.Parameter(name, intVal);
            else if (value is float floatVal)
                eventData.Parameter(name, floatVal);
            else if (value is double doubleVal)
                eventData.Parameter(name, doubleVal);
            else if (value is string stringVal)
                eventData.Parameter(name, stringVal);
            else if (value is long longVal)
                eventData.Parameter(name, (float) longVal);
            else if (value is uint uintVal)
                eventData.Parameter(name, (float) uintVal);
            else
                Debug.LogErrorFormat("[Analytics] Wrong parameter type: {0}", name);
        }
    }
}
