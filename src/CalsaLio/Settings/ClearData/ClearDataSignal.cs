/*
 * Payload-free signal type; it adds no members to HSignal.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.ClearData
{
    public class ClearDataSignal : HSignal
    {
    }
}
