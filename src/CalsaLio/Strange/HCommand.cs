/*
 * Empty Command subclass that gives the project's commands a shared base type and adds no
 * behavior.
 */
using JetBrains.Annotations;
using strange.extensions.command.impl;

namespace CalsaLio.Strange
{
    [UsedImplicitly(ImplicitUseKindFlags.InstantiatedNoFixedConstructorSignature)]
    public class HCommand : Command
    {

		#region Constructors

		public HCommand()
		{
		}

		#endregion

    }
}
