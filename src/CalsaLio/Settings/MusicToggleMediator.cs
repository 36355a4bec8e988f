/*
 * Links the music toggle to the audio settings. The toggle starts from the stored MusicEnabled
 * flag, and each click passes the toggle's new value to SwitchMusic.
 */
using CalsaLio.Audio.API;

namespace CalsaLio.Settings
{
    /// <summary>
    /// Mediator for <see cref="MusicToggle"/>
    /// </summary>
    public class MusicToggleMediator : Strange.HToggleMediator<MusicToggle>
    {
        [Inject]
        private IAudioSettingsModel audioSettings { get; set; }
        
        public override void OnRegister()
        {
            Setup(audioSettings.MusicEnabled);
            base.OnRegister();
        }

        protected override void OnClick(bool value)
        {
            audioSettings.SwitchMusic(value);
        }
    }
}
