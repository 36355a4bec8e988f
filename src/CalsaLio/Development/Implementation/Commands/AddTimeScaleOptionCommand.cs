/*
 * Registers a TimeScaleOptions container with the options service, so the debug panel shows an
 * editable time scale.
 */
using CalsaLio.Development.API.Models;
using CalsaLio.Development.Implementation.SRDebugger;
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Development.Implementation.Commands
{
	public class AddTimeScaleOptionCommand : HCommand
	{
		[Inject]
		private IHOptionsService optionsService;
		
		public override void Execute()
		{
			optionsService.AddContainer(new TimeScaleOptions());
		}
	}
}
