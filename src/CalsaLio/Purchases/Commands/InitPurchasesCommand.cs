/*
 * Starts store initialization by calling Init on the injected IPurchasesModel.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands
{
    public class InitPurchasesCommand : HCommand
    {
        [Inject] private IPurchasesModel purchasesModel;

        public override void Execute()
        {
            purchasesModel.Init();
        }
    }
}
