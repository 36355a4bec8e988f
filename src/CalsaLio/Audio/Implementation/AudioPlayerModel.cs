using System.Collections.Generic;
using JetBrains.Annotations;
using CalsaLio.Audio.API;
using UnityEngine;

namespace CalsaLio.Audio.Implementation
{
    /// <summary>
    /// Plays sound effects on sfx sources, reusing one that has stopped, and music on one looping
    /// music source. Sfx types take their clip, volume and delay from the SfxClipsConfig asset.
    /// </summary>
    [UsedImplicitly]
    public class AudioPlayerModel : IAudioPlayerModel
    {
        private readonly List<AudioSource> sfxSources = new List<AudioSource>();

        private AudioSource musicSource;

        private SfxClipsConfig sfxClipsConfig;

        private SfxClipsConfig SfxClipsConfig
        {
            get
            {
                if (sfxClipsConfig == null)
                {
                    sfxClipsConfig = Resources.Load<SfxClipsConfig>("SfxClipsConfig");
                }

                return sfxClipsConfig;
            }
        }

        public AudioSource PlaySfx(AudioClip clip)
        {
            return PlaySfx(clip, 1f, 0f);
        }

        public AudioSource PlaySfx(SfxType sfxType)
        {
            if (!SfxClipsConfig.SfxDictionary.TryGetValue(sfxType, out SfxData sfx))
            {
                Debug.LogWarningFormat("Sfx: {0} has no clip", sfxType);
                return null;
            }

            return PlaySfx(sfx.clip, sfx.volume, sfx.delay);
        }

        public AudioSource PlayMusic(AudioClip clip)
        {
            if (musicSource == null)
            {
                musicSource = AudioSourceFactory.CreateMusicAudioSource();
            }

            musicSource.clip = clip;
            musicSource.loop = true;
            musicSource.Play();

            return musicSource;
        }

        /// <summary>
        /// A source is reused only once it has stopped; its pitch is reset, since callers may have
        /// changed it.
        /// </summary>
        private AudioSource PlaySfx(AudioClip clip, float volume, float delay)
        {
            AudioSource source = sfxSources.Find(s => s != null && !s.isPlaying);
            if (source == null)
            {
                source = AudioSourceFactory.CreateSfxAudioSource();
                sfxSources.Add(source);
            }

            source.clip = clip;
            source.volume = volume;
            source.pitch = 1f;
            source.PlayDelayed(delay);

            return source;
        }
    }
}
