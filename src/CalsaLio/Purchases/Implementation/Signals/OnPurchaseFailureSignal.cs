/*
 * Carries a ProductInfo and a message string; the remove-ads mediator uses only the product.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    public class OnPurchaseFailureSignal : HSignal<ProductInfo, string>
    {}
}
