/*
 * Tells Strange's mediation binder to attach a RemoveAdsButtonMediator to each RemoveAdsButton
 * view.
 */
using CalsaLio.Purchases.Implementation.RemoveAds;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands
{
    public class BindRemoveAdsWindowButtonCommand : HBindCommand
    {
        public override void Execute()
        {
            mediationBinder.BindView<RemoveAdsButton>().ToMediator<RemoveAdsButtonMediator>();
        }
    }
}
