/*
 * Button view with no members of its own beyond HButton.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile.Avatars
{
	public class AvatarsWindowButton : HButton {}
}
