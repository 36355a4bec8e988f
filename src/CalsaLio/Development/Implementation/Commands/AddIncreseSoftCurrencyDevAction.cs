/*
 * Adds a debug action that grants soft currency through the economy API.
 */
using CalsaLio.API;
using CalsaLio.Development.API;

namespace CalsaLio.Development.Implementation.Commands
{
	public class AddIncreseSoftCurrencyDevAction : DevActionCommand
	{
		/// <summary>
		/// The amount comes from an injection keyed by SoftCurrencyValue, not from a constant.
		/// </summary>
		[Inject(DevKeys.SoftCurrencyValue)]
		private int softCurrencyValue;
	
		protected override void AddCommand()
		{
			AddCustomAction("Add soft currency", AddSoftCurrency);
		}

		private void AddSoftCurrency()
		{
			HApi.Economy.AddSoftCurrency(softCurrencyValue);
		}
	}
}
