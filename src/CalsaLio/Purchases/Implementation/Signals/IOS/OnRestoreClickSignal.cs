/*
 * Payload-free signal type; it adds no members to HSignal.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals.IOS
{
    public class OnRestoreClickSignal : HSignal
    { }
}
