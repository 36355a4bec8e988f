/*
 * Base class for commands that register debug menu actions. Execute only calls the subclass's
 * AddCommand.
 */
using CalsaLio.Development.API.Models;
using CalsaLio.Strange;
using UnityEngine.Events;

namespace CalsaLio.Development.Implementation.Commands
{
	public abstract class DevActionCommand : HCommand
	{
		[Inject]
		protected IDevCustomActionsModel customActionsModel;
	
		public override void Execute()
		{
			AddCommand();
		}

		protected abstract void AddCommand();

		/// <summary>
		/// Each of these overloads forwards its arguments unchanged to the matching overload of the
		/// injected custom actions model, so a subclass never touches the model directly.
		/// </summary>
		protected void AddCustomAction(string name, UnityAction action)
		{
			customActionsModel.AddCustomAction(name, action);
		}

		protected void AddCustomAction(string name, UnityAction action, string category)
		{
			customActionsModel.AddCustomAction(name, action, category);
		}

		protected void AddCustomAction(string name, UnityAction action, string category, int priority)
		{
			customActionsModel.AddCustomAction(name, action, category, priority);
		}
	}
}
