/*
 * Binds the FPS counter model and mediator and passes the view's FPS text, configs window and
 * soft-currency amount into injection. It also registers the options service across contexts.
 * Launch runs the base launch and then dispatches InitDevActionsSignal, whose commands add the dev
 * actions one after another. The context launch signal starts SRDebugger.
 */
using CalsaLio.Development.API;
using CalsaLio.Development.API.Models;
using CalsaLio.Development.Implementation.Commands;
using CalsaLio.Development.Implementation.ConfigTabs;
using CalsaLio.Development.Implementation.FPS;
using CalsaLio.Development.Implementation.SRDebugger;
using CalsaLio.Development.Implementation.Signals;
using CalsaLio.Strange;
using UnityEngine;


namespace CalsaLio.Development.Context
{
    public class DevelopmentContext : HContext
    {
        private readonly DevelopmentContextView devContextView;

        public DevelopmentContext(MonoBehaviour view) 
            : base(view) {
            // Requires a DevelopmentContextView. With any other view the cast yields null, and
            // mapBindings, which reads its fields, fails.
            devContextView = view as DevelopmentContextView;
        }

        protected override void mapBindings()
        {
            injectionBinder.Bind<IFPSCounterModel>().To<FPSCounterModel>().ToSingleton();
            mediationBinder.BindView<FPSCounterText>().ToMediator<FPSCounterTextMediator>();
            // Bound under a name so this int does not collide with any other int injection.
            injectionBinder.Bind<int>().ToValue(devContextView.SoftCurrencyValue).ToName(DevKeys.SoftCurrencyValue);
            injectionBinder.Bind<FPSCounterText>().ToValue(devContextView.FPS);
            injectionBinder.Bind<ConfigsWindow>().ToValue(devContextView.ConfigsWindow);

            injectionBinder.Bind<IHOptionsService>().To<HOptionsService>().ToSingleton().CrossContext();


            commandBinder.Bind<InitDevActionsSignal>()
                         .To<AddTimeScaleOptionCommand>()
                         .To<AddBannerActions>()
                         .To<AddToggleChromakeyModeDevAction>()
                         .To<AddToggleTopBarDevAction>()
                         .To<AddClearPrefsAndQuitAction>()
                         .To<AddLogConfigsDevAction>()
                         .To<AddToggleFPSDevAction>()
                         .To<AddIncreseSoftCurrencyDevAction>()
                         .InSequence();
            commandBinder.Bind<HLaunchContextSignal>().To<InitSRDebuggerCommand>();
        }
        
        public override void Launch()
        {
            base.Launch();
            var initDevActionsSignal = injectionBinder.GetInstance<InitDevActionsSignal>();
            // Dispatching runs the InSequence dev-action commands bound in mapBindings, in their
            // listed order.
            initDevActionsSignal.Dispatch();
        }
        
    }
}
