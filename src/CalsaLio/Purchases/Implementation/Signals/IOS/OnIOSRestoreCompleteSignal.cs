/*
 * Signal with a ProductInfo payload; the restore button mediator hides its loader on it.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals.IOS
{
    public class OnIOSRestoreCompleteSignal : HSignal<ProductInfo>
    { }
}
