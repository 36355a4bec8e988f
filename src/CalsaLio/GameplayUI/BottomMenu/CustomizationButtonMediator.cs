/*
 * Decides whether the customization button exists and which look it shows: it needs customization
 * items in the economy, and the bonus look also needs retention bonus data with zero seconds left.
 * RefreshView runs on register, whenever the view is enabled and whenever the economy config
 * reports a change, while timer ticks go straight to the view. A click opens the customization
 * window.
 */
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Economy.Customization;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class CustomizationButtonMediator : HButtonMediator<CustomizationButton>
    {
        [Inject] private WindowFactory windowFactory { get; set; }
        [Inject] private IEconomyModel economy { get; set; }
        [Inject] private IRetentionBonusModel retentionModel { get; set; }
        [Inject] private IConfigService configService { get; set; }

        public override void OnRegister()
        {
            base.OnRegister();
            retentionModel.OnTimerUpdate.AddListener(View.SetBonusSecondsLeft);
            View.OnEnableView += RefreshView;
            // With no economy config there is no change subscription, and only registration and
            // view enabling refresh the button.
            EconomyConfig economyConfig = configService.GetConfig<EconomyConfig>();
            if (economyConfig != null)
            {
                economyConfig.OnChanged += OnChangeEconomyConfig;
            }
            RefreshView();
        }

        private void OnChangeEconomyConfig(AbstractConfig economyConfig)
        {
            RefreshView();
        }

        private void RefreshView()
        {
            if (!economy.HasCustomizationItems())
            {
                // Setting the flag false hides the button instantly; the bonus look is left as it
                // was.
                View.IsButtonActive = false;
                return;
            }
            // Items came back: the menu shows the button again from its next state on.
            View.IsButtonActive = true;
            // Null bonus data gives the default look even if SecondsToCollect is zero.
            bool isReadyGiveBonus = retentionModel.GetBonusData() != null && retentionModel.SecondsToCollect == 0;
            View.TrySetBonusToCollect(isReadyGiveBonus);
        }

        protected override void OnClick()
        {
            windowFactory.CreateWindow<CustomizationWindow, CustomizationWindowConstructor>().Show();
        }

        public override void OnRemove()
        {
            base.OnRemove();
            retentionModel.OnTimerUpdate.RemoveListener(View.SetBonusSecondsLeft);
            View.OnEnableView -= RefreshView;
            EconomyConfig economyConfig = configService.GetConfig<EconomyConfig>();
            if (economyConfig != null)
            {
                economyConfig.OnChanged -= OnChangeEconomyConfig;
            }
        }
    }
}
