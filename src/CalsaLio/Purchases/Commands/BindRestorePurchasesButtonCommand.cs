/*
 * Tells Strange's mediation binder to attach a RestorePurchasesButtonMediator to each
 * RestorePurchasesButton view.
 */
using CalsaLio.Purchases.Implementation.RestorePurchases;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands
{
    public class BindRestorePurchasesButtonCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<RestorePurchasesButton>().ToMediator<RestorePurchasesButtonMediator>();
        }
    }
}
