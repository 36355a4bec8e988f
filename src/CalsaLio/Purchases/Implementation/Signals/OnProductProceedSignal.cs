/*
 * ProductInfo signal; the remove-ads mediator marks its button purchased and hides its loader on
 * it.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.Signals
{
    public class OnProductProceedSignal : HSignal<ProductInfo>
    {}
}
