using CalsaLio.Audio.API;

namespace CalsaLio.Strange.Audio
{
    /// <summary>
    /// Mediator for <see cref="HToggle"/> with sound support.
    /// </summary>
    public class HToggleSoundMediator : HToggleMediator<HToggle>
    {
        [Inject]
        private IAudioPlayerModel audioPlayer { get; set; }
        
        protected override void OnClick(bool value)
        {
            // The sound follows the new state: on plays ToggleOn, off plays ToggleOff.
            audioPlayer.PlaySfx(value ? SfxType.ToggleOn : SfxType.ToggleOff);
        }
    }
}
