/*
 * Base for commands that mute and restore music around ads. Muting saves the music setting once in
 * a static field shared by all subclasses, and restoring applies the saved value and clears it.
 */
#region Usings

using CalsaLio.Audio.API;
using CalsaLio.Strange;

#endregion

namespace CalsaLio.Audio.Commands
{
    public abstract class HAdSoundCommand : HCommand
    {
        [Inject]
        protected IAudioSettingsModel audioSettingsModel;

        /// <summary>
        /// Null means nothing is saved. It is static because the mute and restore commands are
        /// separate instances and must see the same value.
        /// </summary>
        private static bool? lastMusicSetting;

        protected void DisableMusic()
        {
            // A second mute in a row keeps the setting saved by the first.
            lastMusicSetting ??= audioSettingsModel.MusicEnabled;

            SwitchMusic(false);
        }

        protected void RestoreMusic()
        {
            // A restore without an earlier mute does nothing.
            if (lastMusicSetting.HasValue)
            {
                SwitchMusic(lastMusicSetting.Value);

                lastMusicSetting = null;
            }
        }

        private void SwitchMusic(bool value)
        {
            audioSettingsModel.SwitchMusic(value, false);
        }
    }
}
