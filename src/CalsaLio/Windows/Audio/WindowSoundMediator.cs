/*
 * Plays the open-window effect when the window's Start runs and the close-window effect when it
 * begins hiding, by subscribing to both events on registration.
 */
using CalsaLio.Audio.API;
using CalsaLio.Strange;
using UnityEngine.Assertions;

namespace CalsaLio.Windows.Audio {
    public class WindowSoundMediator : HMediator<WindowSound> {
        [Inject]
        private IAudioPlayerModel audioPlayer;

        public override void OnRegister() {
            base.OnRegister();

            View.TargetWindow.OnWindowStart += OnWindowStart;
            View.TargetWindow.OnWindowHide += OnWindowHide;
        }

        private void OnWindowStart() {
            audioPlayer.PlaySfx(SfxType.OpenWindow);
        }

        private void OnWindowHide() {
            audioPlayer.PlaySfx(SfxType.CloseWindow);
        }
    }
}
