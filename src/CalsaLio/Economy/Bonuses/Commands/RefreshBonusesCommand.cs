using CalsaLio.Economy.Bonuses.Api;
using CalsaLio.LetterCollection.API;
using CalsaLio.Strange;

namespace CalsaLio.Economy.Bonuses.Commands
{
    /// <summary>
    /// After an unlock, lets the bonuses offer their next item; the retention wait goes on.
    /// </summary>
    public class RefreshBonusesCommand : HCommand
    {
        [Inject] private IRetentionBonusModel retentionBonus;
        [Inject] private ILettersBonusModel lettersBonus;

        public override void Execute()
        {
            retentionBonus.Refresh(true);
            lettersBonus.Refresh();
        }
    }
}
