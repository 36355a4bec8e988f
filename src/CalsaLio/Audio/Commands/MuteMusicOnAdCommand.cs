/*
 * Turns music off and keeps the earlier setting for RestoreMusicAfterAdCommand to put back.
 */
using CalsaLio.Ads.API.Signals;

namespace CalsaLio.Audio.Commands
{
    public class MuteMusicOnAdCommand : HAdSoundCommand
    {
        public override void Execute()
        {
            DisableMusic();
        }
    }
}
