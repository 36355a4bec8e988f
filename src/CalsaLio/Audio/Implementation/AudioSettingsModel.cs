/*
 * Holds the player's sound-effect and music on/off choices and keeps the audio mixer in step with
 * them. Init loads the AudioMixerConfig asset from Resources, creates an AudioSwitch that reads
 * the stored choices, and applies them to the mixer once. Each later switch through the interface
 * updates the AudioSwitch and then refreshes the mixer. Init must run before any other member,
 * because both fields stay null until then.
 */
using JetBrains.Annotations;
using CalsaLio.Audio.API;

namespace CalsaLio.Audio.Implementation
{
    [UsedImplicitly]
    public class AudioSettingsModel : IAudioSettingsModel
    {
        private AudioMixerConfig audioMixerConfig;

        private AudioSwitch audioSwitch;


        public void Init()
        {
            audioMixerConfig = UnityEngine.Resources.Load<AudioMixerConfig>("AudioMixerConfig");

            audioSwitch = new AudioSwitch();
            
            RefreshMixer();
        }

        private void RefreshMixer()
        {
            // Both flags are sent every time, so changing one channel also reapplies the other.
            audioMixerConfig.Refresh(audioSwitch.GetSfxEnabled(), audioSwitch.GetMusicEnabled());
        }
        
        void IAudioSettingsModel.SwitchSfx(bool mode, bool save)
        {
            SetSfxEnabled(mode, save);
        }

        void IAudioSettingsModel.SwitchMusic(bool mode, bool save)
        {
            SetMusicEnabled(mode, save);
        }

        bool IAudioSettingsModel.SfxEnabled => GetSfxEnabled();
        bool IAudioSettingsModel.MusicEnabled => GetMusicEnabled();

        private bool GetSfxEnabled()
        {
            return audioSwitch.GetSfxEnabled();
        }

        private void SetSfxEnabled(bool value, bool save)
        {
            audioSwitch.SetSfxEnabled(value, save);
            RefreshMixer();
        }

        private bool GetMusicEnabled()
        {
            return audioSwitch.GetMusicEnabled();
        }

        private void SetMusicEnabled(bool value, bool save)
        {
            audioSwitch.SetMusicEnabled(value, save);
            RefreshMixer();
        }
    }
}
