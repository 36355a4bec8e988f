/*
 * Inspector settings for a sound: volume, a pitch with random spread, and a fade time, with
 * MusicData adding the clip to play.
 */
using UnityEngine;

namespace Planes.Sound
{
    [System.Serializable]
    public class AudioData
    {
        [Header("SFX Properties")]
        [SerializeField]
        private float volume = .5f;
        public float Volume
        {
            get
            {
                return volume;
            }
        }

        [SerializeField]
        private float defaultPitch = 1;
        [SerializeField]
        private float pitchRandomizationValue = .2f;
        /// <summary>
        /// Draws a new value on each read: with the defaults 1 ± 0.2, anywhere from 0.8 to 1.2.
        /// </summary>
        public float RandomizedPitch
        {
            get
            {
                return defaultPitch + Random.Range(-pitchRandomizationValue, pitchRandomizationValue);
            }
        }
        public float DefaultPitch
        {
            get
            {
                return defaultPitch;
            }
        }

        [SerializeField]
        private float fadeTime = .5f;
        /// <summary>
        /// SoundController uses the incoming track's FadeTime for both halves of a crossfade.
        /// </summary>
        public float FadeTime
        {
            get
            {
                return fadeTime;
            }
        }
    }

    [System.Serializable]
    public class MusicData : AudioData
    {
        [Header("Music Clip")]
        [SerializeField]
        private AudioClip clip;
        public AudioClip Clip
        {
            get
            {
                return clip;
            }
        }
    }
}
