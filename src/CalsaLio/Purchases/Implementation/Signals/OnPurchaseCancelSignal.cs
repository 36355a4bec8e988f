/*
 * ProductInfo signal on which the remove-ads mediator hides its loader for that product.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    public class OnPurchaseCancelSignal : HSignal<ProductInfo>
    {}
}
