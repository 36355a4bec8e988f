/*
 * Debug-build implementation of the custom actions and options models. Every call forwards
 * unchanged to the injected options service, so the actions and containers added here appear in
 * the debug panel through that service.
 */
using CalsaLio.Development.API.Models;
using JetBrains.Annotations;
using strange.extensions.mediation.api;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Development.Implementation.Models
{
	[UsedImplicitly]
	public class DevCustomisationModel : IDevCustomActionsModel, IDevCustomOptionsModel
	{
		[Inject]
		private IHOptionsService optionsService;
		
		public void AddCustomAction(string name, UnityAction action)
		{
			optionsService.AddActionOption(name, action);
		}

		public void AddCustomAction(string name, UnityAction action, string category)
		{
			optionsService.AddActionOption(name, action, category);
		}

		public void AddCustomAction(string name, UnityAction action, string category, int priority)
		{
			optionsService.AddActionOption(name, action, category, priority);
		}

		/// <summary>
		/// Removal goes by name alone, so no category is needed to remove an action.
		/// </summary>
		public void RemoveCustomAction(string name)
		{
			optionsService.RemoveActionOption(name);
		}

		/// <summary>
		/// A container is passed as a plain object, and the options service builds panel entries
		/// from its public members.
		/// </summary>
		public void AddOptionsContainer(object container)
		{
			optionsService.AddContainer(container);
		}

		public void RemoveOptionsContainer(object container)
		{
			optionsService.RemoveContainer(container);
		}
	}
}
