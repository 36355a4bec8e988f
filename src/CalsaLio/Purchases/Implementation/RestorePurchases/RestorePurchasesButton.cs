/*
 * Empty HButton subtype that the restore-purchases mediator binds to.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.RestorePurchases
{
    public class RestorePurchasesButton : HButton
    { }
}
