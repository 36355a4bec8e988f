/*
 * Command that only calls Init on the injected profile model.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile
{
	public class InitProfileCommand : HCommand
	{
		[Inject] private IProfileModel profile;


		public override void Execute()
		{
			profile.Init();
		}
	}
}
