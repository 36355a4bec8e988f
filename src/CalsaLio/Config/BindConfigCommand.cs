/*
 * Registers the config-change signal, the config service and the Firebase remote config service as
 * cross-context singletons, so every context shares one instance of each.
 */
using CalsaLio.Strange;

namespace CalsaLio.Config
{
    public class BindConfigCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<OnConfigChangeSignal>().ToSingleton().CrossContext();
            injectionBinder.Bind<IConfigService>().To<ConfigService>().ToSingleton().CrossContext();
            // A single FirebaseRemoteConfigService instance serves both the remote-config and the
            // last-fetch-time interfaces.
            injectionBinder.Bind<IRemoteConfigService>().Bind<ILastConfigFetchTime>().To<FirebaseRemoteConfigService>()
                           .ToSingleton().CrossContext();
        }
    }
}
