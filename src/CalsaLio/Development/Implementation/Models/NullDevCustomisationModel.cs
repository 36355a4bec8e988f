/*
 * Implementation of the custom actions and options models that does no work and logs an error on
 * every call.
 */
using CalsaLio.Development.API.Models;
using JetBrains.Annotations;
using UnityEngine;
using UnityEngine.Events;

namespace CalsaLio.Development.Implementation.Models
{
	[UsedImplicitlyAttribute]
	public class NullDevCustomisationModel : IDevCustomActionsModel, IDevCustomOptionsModel
	{
		/// <summary>
		/// The shorter overloads chain into the four-argument one with an empty category and
		/// priority 0, so each add logs exactly one error.
		/// </summary>
		public void AddCustomAction(string name, UnityAction action)
		{
			AddCustomAction(name, action, string.Empty);
		}

		public void AddCustomAction(string name, UnityAction action, string category)
		{
			AddCustomAction(name, action, category, 0);
		}

		/// <summary>
		/// The arguments are ignored, and the action is never stored or invoked.
		/// </summary>
		public void AddCustomAction(string name, UnityAction action, string category, int priority)
		{
			Debug.LogError($"[{nameof(NullDevCustomisationModel)}] AddCustomAction is not implemented in production builds");
		}

		public void RemoveCustomAction(string name)
		{
			Debug.LogError($"[{nameof(NullDevCustomisationModel)}] RemoveCustomAction is not implemented in production builds");
		}
		
		public void AddOptionsContainer(object container)
		{
			Debug.LogError($"[{nameof(NullDevCustomisationModel)}] AddOptionsContainer is not implemented in production builds");
		}

		public void RemoveOptionsContainer(object container)
		{
			Debug.LogError($"[{nameof(NullDevCustomisationModel)}] RemoveOptionsContainer is not implemented in production builds");
		}
	}
}
