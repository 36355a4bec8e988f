/*
 * Links the sound effects toggle to the audio settings. The toggle starts from the stored
 * SfxEnabled flag, and each click passes the toggle's new value to SwitchSfx.
 */
using CalsaLio.Audio.API;

namespace CalsaLio.Settings
{
    /// <summary>
    /// Mediator for <see cref="SfxToggle"/>
    /// </summary>
    public class SfxToggleMediator : Strange.HToggleMediator<SfxToggle>
    {
        [Inject]
        private IAudioSettingsModel audioSettings { get; set; }
        
        public override void OnRegister()
        {
            Setup(audioSettings.SfxEnabled);
            base.OnRegister();
        }

        protected override void OnClick(bool value)
        {
            audioSettings.SwitchSfx(value);
        }
    }
}
