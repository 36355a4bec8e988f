/*
 * Binds the economy signals and models as cross-context singletons, then wires signals to command
 * chains. Cross-context binding makes the same instances reachable from other contexts, so every
 * subscriber shares one signal and one model state.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Strange;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Bonuses.Commands;
using CalsaLio.Economy.Bonuses.Currency;
using CalsaLio.Economy.Customization;
using CalsaLio.Economy.Currency;
using CalsaLio.Economy.Bonuses.Currency.Commands;
using CalsaLio.Economy.Bonuses.RetentionBonus.Commands;
using CalsaLio.LetterCollection.API.Signals;
using CalsaLio.Analytics.Commands;
using CalsaLio.Statistics.Commands;

namespace CalsaLio.Economy
{
	public class BindCoreEconomyCommand : HBindCommand
	{
		public override void Execute()
		{
			// Signals are bound before the models, so models that inject these signals can resolve
			// them.
			injectionBinder.Bind<OnSoftCurrencySignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<OnCustomizationActivatedSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<OnCustomizationUnlockedSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<OnCustomizationUnlockFailedSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<OnCurrencyBonusStatusSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<RetentionBonusTimerUpdateSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<RetentionBonusChangedSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<RetentionBonusCollectedSignal>().ToSingleton().CrossContext();
			injectionBinder.Bind<OnLettersBonusCollectedSignal>().ToSingleton().CrossContext();
			
			// Each model interface maps to one shared implementation that is created once.
			injectionBinder.Bind<IEconomyModel>().To<EconomyModel>().ToSingleton().CrossContext();
			
			injectionBinder.Bind<IRetentionBonusModel>()
				.To<Bonuses.RetentionBonus.RetentionBonusModel>()
				.ToSingleton()
				.CrossContext();
				
			injectionBinder.Bind<ICurrencyBonusModel>()
				.To<Bonuses.Currency.CurrencyBonusModel>()
				.ToSingleton()
				.CrossContext();
			
			injectionBinder.Bind<IBonusesModel>()
				.To<Bonuses.BonusesModel>()
				.ToSingleton()
				.CrossContext();

			// On each dispatch, commands in a chain run in the listed order:
			// IncrementRetentionBonusClaimedCommand first, then OpenBonusWindowCommand.
			commandBinder.Bind<RetentionBonusCollectedSignal>()
				.To<IncrementRetentionBonusClaimedCommand>()
				.To<OpenBonusWindowCommand>();
			
			// Collecting a currency bonus runs the collect command first, then the window, then
			// analytics, so the window and analytics follow the collection.
			commandBinder.Bind<CollectCurrencyBonusSignal>()
				.To<CollectCurrencyBonusCommand>()
				.To<ShowCurrencyBonusWindowCommand>()
				.To<CurrencyBonusCollectedAnalyticsCommand>();
			
			// An unlocked customisation triggers a bonus refresh, since the bonuses can depend on
			// what is unlocked.
			commandBinder.Bind<OnCustomizationUnlockedSignal>()
				.To<RefreshBonusesCommand>();
			
			// Each soft currency signal also updates the gameplay statistics currency.
			commandBinder.Bind<OnSoftCurrencySignal>().To<UpdateGameplayStatisticsCurrencyCommand>();
		}
	}
}
