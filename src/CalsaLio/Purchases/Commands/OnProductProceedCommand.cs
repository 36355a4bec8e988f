/*
 * Runs for a purchased or restored product and receives its ProductInfo from the triggering
 * signal. It re-dispatches the product on OnProductProceedSignal. For non-consumables and
 * subscriptions, it also records the product in the restorable-purchases state model.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands
{
    public class OnProductProceedCommand : HCommand
    {
        [Inject] private ProductInfo productInfo;
        [Inject] private OnProductProceedSignal onProductProceed;
        [Inject] private IRestorablePurchasesStateModel restorablePurchasesStateModel;

        public override void Execute()
        {
            onProductProceed.Dispatch(productInfo);

            if (productInfo.IsRestorable())
            {
                restorablePurchasesStateModel.SavePurchase(productInfo);
            }
        }
    }
}
