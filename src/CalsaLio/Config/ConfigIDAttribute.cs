/*
 * Marker attribute built on Unity's PropertyAttribute, with no members of its own.
 */
using UnityEngine;

namespace CalsaLio.Config
{
    public class ConfigIDAttribute : PropertyAttribute { }
}
