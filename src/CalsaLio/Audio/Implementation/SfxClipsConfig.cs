/*
 * An asset that lists sound-effect entries and serves them as a lookup by SfxType. The dictionary
 * is built on the first access to SfxDictionary and is then cached for the life of the object.
 */
using System.Collections.Generic;
using UnityEngine;
using CalsaLio.Audio.API;

namespace CalsaLio.Audio.Implementation
{
    [CreateAssetMenu(fileName = "SfxClipsConfig", menuName = "CalsaLio/Audio/SfxClipsConfig", order = 1)]
    public class SfxClipsConfig : ScriptableObject
    {
        [SerializeField] private List<SfxData> sfxClips;

        private Dictionary<SfxType, SfxData> sfxDictionary;

        public Dictionary<SfxType, SfxData> SfxDictionary => sfxDictionary ??= InitSfxDictionary();

        private Dictionary<SfxType, SfxData> InitSfxDictionary()
        {
            var dict = new Dictionary<SfxType, SfxData>();
            
            foreach (var sfx in sfxClips)
            {
                // On a duplicate type the first entry in the list wins, and each later one only
                // logs a warning.
                if (dict.ContainsKey(sfx.type))
                {
                    Debug.LogWarningFormat(this, "Sfx: {0} is already loaded", sfx.type);
                }
                else
                {
                    dict.Add(sfx.type, sfx);
                }
            }

            return dict;
        }
    }
}
