using CalsaLio.Audio.API;

namespace CalsaLio.Strange.Audio
{
    /// <summary>
    /// Mediator for <see cref="HButton"/> with sound support.
    /// </summary>
    public class HButtonSoundMediator : HButtonMediator<HButton>
    {
        [Inject]
        private IAudioPlayerModel audioPlayer { get; set; }

        protected override void OnClick()
        {
            // This plays the tap sound and nothing else.
            audioPlayer.PlaySfx(SfxType.Tap);
        }
    }
}
