/*
 * Puts back the music setting saved by the last mute; if nothing was saved, music stays as it is.
 */
#region Usings

using CalsaLio.Ads.API.Signals;

#endregion

namespace CalsaLio.Audio.Commands
{
    public class RestoreMusicAfterAdCommand : HAdSoundCommand
    {
        public override void Execute()
        {
            RestoreMusic();
        }
    }
}
