/*
 * Signal type carrying a ProductInfo; it adds no members to HSignal.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    public class OnPurchaseSuccessSignal : HSignal<ProductInfo>
    {}
}
