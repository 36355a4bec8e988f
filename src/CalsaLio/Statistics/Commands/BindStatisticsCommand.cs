/*
 * Registers the four statistics interfaces with their model classes. ToSingleton makes every
 * injection share one instance, and CrossContext makes each binding visible to other Strange
 * contexts, so all modules read and write the same statistics.
 */
using CalsaLio.Economy;
using CalsaLio.Statistics.API;
using CalsaLio.Statistics.Implementation;
using CalsaLio.Strange;

namespace CalsaLio.Statistics.Commands
{
    /// <summary>
    /// Command to bind Statistics module.
    /// </summary>
    public class BindStatisticsCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<ILifetimeStatistics>().To<LifetimeStatisticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IEconomyStatistics>().To<EconomyStatisticsModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<ISessionStatistics>().To<SessionPropertiesModel>().ToSingleton().CrossContext();
            injectionBinder.Bind<IGameplayStatistics>().To<GameplayStatisticsModel>().ToSingleton().CrossContext();
        }
    }
}
