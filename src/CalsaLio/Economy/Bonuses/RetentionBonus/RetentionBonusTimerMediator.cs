/*
 * Shows the retention bonus countdown on a text view: the current seconds are set on register,
 * then each timer signal updates them until the listener is removed.
 */
using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.RetentionBonus
{
    public class RetentionBonusTimerMediator : HMediator<RetentionBonusTimerView>
    {
        [Inject] private IRetentionBonusModel retentionBonus;

        public override void OnRegister()
        {
            retentionBonus.OnTimerUpdate.AddListener(View.SetSecondsLeft);
            View.SetSecondsLeft(retentionBonus.SecondsToCollect);
        }

        public override void OnRemove()
        {
            retentionBonus.OnTimerUpdate.RemoveListener(View.SetSecondsLeft);
        }
    }
}
