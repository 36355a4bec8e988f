using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// Shows a field in the inspector that is conditionally visible, depending on the value of another field.
    /// </summary>
    public class ConditionalAttribute : PropertyAttribute
    {
        /// <summary>
        /// Name of the field whose value controls visibility.
        /// </summary>
        public readonly string conditionProperty;

        public ConditionalAttribute(string conditionProperty)
        {
            this.conditionProperty = conditionProperty;
        }
    }
}
