/*
 * Signal with one int argument, adding nothing to HSignal.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile.Avatars
{
	public class AvatarChangedSignal : HSignal<int>
	{
	}
}
