/*
 * Signal with one string argument, adding nothing to HSignal.
 */
using CalsaLio.Strange;

namespace CalsaLio.Profile.Nicknames
{
	public class NicknameChangedSignal : HSignal<string> {}
}
