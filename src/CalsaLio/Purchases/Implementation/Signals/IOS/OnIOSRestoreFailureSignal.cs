/*
 * Payload-free signal; the restore button mediator hides its loader when it fires.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals.IOS
{
    public class OnIOSRestoreFailureSignal : HSignal
    { }
}
