/*
 * Sets a new avatars window's count from the avatar sprites, so the window creates one button per
 * sprite.
 */
using CalsaLio.Windows.Factory;

namespace CalsaLio.Profile.Avatars
{
	public class AvatarsWindowConstructor : IWindowConstructor<AvatarsWindow>
	{
		[Inject] private AvatarsFactory avatarsFactory;
		
		
		public void Construct(AvatarsWindow window)
		{
			window.AvatarsCount = avatarsFactory.AvatarsCount;
		}
	}
}
