/*
 * Adds a debug action that flips chromakey mode on or off and passes the new colour and state to
 * the development API.
 */
using CalsaLio.API;
using CalsaLio.Config;
using CalsaLio.Development.API;
using CalsaLio.Development.API.Models;
using CalsaLio.Development.Implementation.Configs;
using UnityEngine;

namespace CalsaLio.Development.Implementation.Commands
{
	public class AddToggleChromakeyModeDevAction : DevActionCommand
	{
		[Inject] protected IConfigService configService;
		[Inject] protected IChromakeyModel chromakeyModel;
	
		protected override void AddCommand()
		{
			AddCustomAction("Toggle chromakey mode", ToggleChromakeyMode);
		}
		
		private void ToggleChromakeyMode()
		{
			// The colour is read from config again on every press, so edits to ChromakeyConfig
			// apply on the next toggle.
			ChromakeyConfig config = configService.GetConfig<ChromakeyConfig>();
			chromakeyModel.Color = config.Color;
			// The model is updated first so that the API receives its values after the flip.
			chromakeyModel.IsEnabled = !chromakeyModel.IsEnabled;
			
			HApi.Development.SwitchChromakeyState(chromakeyModel.Color, chromakeyModel.IsEnabled);
		}
	}
}
