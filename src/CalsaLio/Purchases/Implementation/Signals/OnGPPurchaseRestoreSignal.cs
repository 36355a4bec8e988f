/*
 * Signal with a ProductInfo payload; the restore button mediator hides its loader on each
 * dispatch.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    public class OnGPPurchaseRestoreSignal : HSignal<ProductInfo>
    { }
}
