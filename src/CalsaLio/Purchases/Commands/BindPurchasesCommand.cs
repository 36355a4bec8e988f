/*
 * Registers the purchases module with Strange. The live PurchasesModel, the restore-state model
 * and every purchase signal are bound as cross-context singletons, along with the commands those
 * signals trigger. Direct purchases, Google Play restores and iOS restores all run
 * OnProductProceedCommand. That command re-dispatches OnProductProceedSignal, which in turn runs
 * OnRemoveAdsPurchasedCommand.
 */
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation.Models;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Purchases.Implementation.Signals.IOS;
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Commands
{
    public class BindPurchasesCommand : HBindCommand
    {
        public override void Execute()
        {
            // Models
            injectionBinder.Bind<IPurchasesModel>().To<PurchasesModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IRestorablePurchasesStateModel>().To<RestorablePurchasesStateModel>()
                .ToSingleton().CrossContext();

            // Signals
            injectionBinder.Bind<OnPurchaseSuccessSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnPurchaseFailureSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnPurchaseInitSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnPurchaseCancelSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnGPPurchaseRestoreSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnRestoreClickAfterRestoreSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnRestoreClickSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnIOSRestoreCompleteSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<OnIOSRestoreFailureSignal>().ToSingleton().CrossContext();

            // Bound as an injectable singleton because OnProductProceedCommand injects and
            // dispatches it, and it is also bound to a command below.
            injectionBinder.Bind<OnProductProceedSignal>().ToSingleton().CrossContext();

            // Signal commands
            commandBinder.Bind<OnPurchaseSuccessSignal>().To<OnProductProceedCommand>();
            // Restores from either store take the same command path as a fresh purchase, so
            // downstream handling treats them alike.
            commandBinder.Bind<OnGPPurchaseRestoreSignal>().To<OnProductProceedCommand>();
            commandBinder.Bind<OnIOSRestoreCompleteSignal>().To<OnProductProceedCommand>();
            commandBinder.Bind<OnProductProceedSignal>().To<OnRemoveAdsPurchasedCommand>();
        }
    }
}
