/*
 * On click, builds an AvatarsWindow through the window factory using AvatarsWindowConstructor and
 * shows it.
 */
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Profile.Avatars
{
	public class AvatarsWindowButtonMediator : HButtonMediator<AvatarsWindowButton>
	{
		[Inject] private WindowFactory windowFactory;


		protected override void OnClick()
		{
			windowFactory.CreateWindow<AvatarsWindow, AvatarsWindowConstructor>()
				.Show();
		}
	}
}
