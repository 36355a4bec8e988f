/*
 * Serializable entry pairing a sound type with its clip, a delay and a volume that the inspector
 * limits to 0 through 1.
 */
using UnityEngine;

namespace CalsaLio.Audio.API
{
    [System.Serializable]
    public class SfxData
    {
        public SfxType type;
        public AudioClip clip;
        public float delay;

        [Range(0f, 1f)]
        public float volume = 1f;
    }
}
