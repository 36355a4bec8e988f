using System.Collections.Generic;
using UnityEngine;

namespace Planes.Sound {
    [System.Serializable]
    public class SoundData : AudioData {
        [SerializeField, Header("SFX Clips")]
        private SoundType type;

        [SerializeField] private PoolType poolType;
        [SerializeField] private List<AudioClip> clips;

        private int currentClipIndex = -1;

        public SoundType Type => type;
        public PoolType PoolType => poolType;

        /// <summary>
        /// Any pool type other than Ordered falls through to random selection.
        /// </summary>
        public AudioClip GetNextClip() {
            switch (PoolType) {
                case PoolType.Ordered: return GetNextOrderedClip();
                default:
                case PoolType.Random: return GetNextRandomClip();
            }
        }

        /// <summary>
        /// Steps forward by 1 to Count-1 (Random.Range int max is exclusive), so with two or more
        /// clips the same clip never plays twice in a row.
        /// </summary>
        private AudioClip GetNextRandomClip() {
            if (clips.Count <= 0) return null;
            currentClipIndex += Random.Range(1, clips.Count);
            currentClipIndex %= clips.Count;
            return clips[ currentClipIndex ];
        }

        private AudioClip GetNextOrderedClip() {
            // An empty list yields null rather than throwing; callers must handle a missing clip.
            if (clips.Count <= 0) return null;
            currentClipIndex++;
            currentClipIndex %= clips.Count;
            return clips[ currentClipIndex ];
        }
    }
}
