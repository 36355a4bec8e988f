/*
 * Asset holding the mixer groups for sound effects and music, plus four snapshots, one for each
 * on/off combination of the two. Refresh picks the snapshot that matches the two flags and blends
 * to it over transitionDuration seconds.
 */
using UnityEngine;
using UnityEngine.Audio;

namespace CalsaLio.Audio.Implementation
{
    [CreateAssetMenu(fileName = "AudioMixerConfig", menuName = "CalsaLio/Audio/AudioMixerConfig", order = 1)]
    public class AudioMixerConfig : ScriptableObject
    {
        [SerializeField]
        private AudioMixerSnapshot
            both,
            sfx,
            music,
            none;

        [SerializeField]
        private AudioMixerGroup
            sfxMixer,
            musicMixer;

        /// <summary>
        /// Time in seconds for each snapshot blend; 0.1 by default and editable in the inspector.
        /// </summary>
        [SerializeField]
        private float transitionDuration = 0.1f;

        public AudioMixerGroup SfxMixer => sfxMixer;
        public AudioMixerGroup MusicMixer => musicMixer;

        /// <summary>
        /// Starts exactly one snapshot per call. Example: sfx on and music off selects the sfx
        /// snapshot, and both off selects none.
        /// </summary>
        public void Refresh(bool sfxEnabled, bool musicEnabled)
        {
            if (sfxEnabled && musicEnabled)
                both.TransitionTo(transitionDuration);
            else if (sfxEnabled)
                sfx.TransitionTo(transitionDuration);
            else if (musicEnabled)
                music.TransitionTo(transitionDuration);
            else
                none.TransitionTo(transitionDuration);
        }
    }
}
