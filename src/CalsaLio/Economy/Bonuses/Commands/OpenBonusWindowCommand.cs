/*
 * Creates a BonusWindow, fills it with the injected bonus data's icon and amount, and shows it.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus.Data;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;
using UnityEngine;

namespace CalsaLio.Economy.Bonuses.Commands
{
    /// <summary>
    /// Opens the reward window for the collected bonus.
    /// </summary>
    public class OpenBonusWindowCommand : HCommand
    {
        [Inject] protected IBonusData bonusData;
        [Inject] protected IEconomyModel economyModel;
        [Inject] private WindowFactory windowFactory;

        /// <summary>
        /// Subclasses may override the icon; by default the bonus data resolves it through the
        /// economy model.
        /// </summary>
        protected virtual Sprite Icon => bonusData.GetIcon(economyModel);

        public override void Execute()
        {
            var window = windowFactory.CreateWindow<BonusWindow>();
            // The reward is set only when the factory gave an instance; Show is called either way.
            window.Instance?.SetReward(Icon, bonusData.Amount);
            window.Show();
        }
    }
}
