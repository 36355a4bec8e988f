/*
 * Sets up the dependency context for the consent scene. It binds a single window model, the
 * scene's window factory and an async loader model. It also attaches mediators to the three
 * consent windows.
 */
using CalsaLio.AsyncLoader;
using CalsaLio.GDPR.API.Windows;
using CalsaLio.GDPR.Implementation.Mediators;
using CalsaLio.Strange;
using CalsaLio.Windows;
using CalsaLio.Windows.Commands;
using CalsaLio.Windows.Factory;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.GDPR.Implementation.Context
{
    [UsedImplicitly]
    public class GDPRContext : HContext
    {
        public GDPRContext(MonoBehaviour view) : base(view) {}

        protected override void mapBindings()
        {
            base.mapBindings();
            
            injectionBinder.Bind<IWindowModel>().To<WindowModel>().ToSingleton();
            // Binds the factory instance already placed in the scene; FindObjectOfType returns
            // null when there is none, so the scene needs one.
            injectionBinder.Bind<WindowFactory>().ToValue(Object.FindObjectOfType<WindowFactory>());
            injectionBinder.Bind<IAsyncLoaderModel>().To<AsyncLoaderModel>().ToSingleton();
            
            mediationBinder.BindView<TermsUpdateWindow>().ToMediator<TermsUpdateWindowMediator>();
            mediationBinder.BindView<AdsPolicyWindow>().ToMediator<AdsPolicyWindowMediator>();
            mediationBinder.BindView<ConsentWindow>().ToMediator<ConsentWindowMediator>();

            // After the context bindings are done, the window model is initialised; at launch,
            // LaunchCommand then opens the first window or leaves the scene.
            commandBinder.Bind<HPostContextBindingsSignal>().To<InitWindowModelCommand>().InSequence();
            
            commandBinder.Bind<HLaunchContextSignal>().To<LaunchCommand>();
        }
    }
}
