/*
 * Maps customisation window views to their mediators. Item buttons get both the item mediator and
 * a button sound mediator, while the currency icon and retention bonus button get one mediator
 * each.
 */
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.Economy.Customization;
using CalsaLio.Economy.Currency;
using CalsaLio.Strange;

namespace CalsaLio.Economy
{
	public class BindCustomizationWindowCommand : HBindCommand
	{
		public override void Execute()
		{
			mediationBinder.BindView<CustomizationItemButton>()
				.ToMediator<CustomizationItemMediator>()
				.ToMediator<Strange.Audio.HButtonSoundMediator>();
			
			mediationBinder.BindView<SoftCurrencyIcon>().ToMediator<SoftCurrencyIconMediator>();
			
			mediationBinder.BindView<RetentionBonusButton>().ToMediator<RetentionBonusMediator>();
		}
	}
}
