/*
 * Wires the retention bonus button to the model: timer signals update the countdown and button
 * state, bonus changes refresh the icon, and clicks call CollectItem.
 */
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    /// <summary>
    /// Shows the retention bonus and its wait; a click collects it once the wait is over.
    /// </summary>
    public class RetentionBonusMediator : HButtonMediator<RetentionBonusButton>
    {
        [Inject] private IRetentionBonusModel retentionBonus;
        [Inject] private IEconomyModel economy;

        public override void OnRegister()
        {
            base.OnRegister();
            // SetSecondsLeft also makes the button interactable only at zero seconds.
            retentionBonus.OnTimerUpdate.AddListener(View.SetSecondsLeft);
            retentionBonus.OnChangeBonus.AddListener(RefreshIcon);
            // Icon and countdown are set at once because the signals only report later changes.
            RefreshIcon();
            View.SetSecondsLeft(retentionBonus.SecondsToCollect);
        }

        public override void OnRemove()
        {
            base.OnRemove();
            // Both listeners are removed in pairs with OnRegister so the model no longer reaches
            // the removed view.
            retentionBonus.OnTimerUpdate.RemoveListener(View.SetSecondsLeft);
            retentionBonus.OnChangeBonus.RemoveListener(RefreshIcon);
        }

        private void RefreshIcon()
        {
            View.SetIcon(retentionBonus.GetBonusData().GetIcon(economy));
        }

        protected override void OnClick()
        {
            // The model ignores this call while seconds remain.
            retentionBonus.CollectItem();
        }
    }
}
