/*
 * Parameterless property attribute that marks a field; it carries no data.
 */
using UnityEngine;

namespace CalsaLio.Utils.Attributes
{
    public class EnumFlagsAttribute : PropertyAttribute
    {
        public EnumFlagsAttribute()
        {
        }
    }
}
