/*
 * Creates AudioSource components routed to the music or sound-effects mixer group. Each source
 * gets its own new GameObject under a shared "Audio" parent. The parent object and the mixer
 * config are created or loaded on first use and cached in static fields, so every source made
 * shares them.
 */
using CalsaLio.Loader;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;

namespace CalsaLio.Audio.Implementation
{
    public static class AudioSourceFactory
    {
        private static Transform audioParent;
        private static AudioMixerConfig mixerConfig;

        private static Transform AudioParent
        {
            get
            {
                // Unity's overloaded null check is also true once the parent object has been
                // destroyed, so a fresh parent is built and moved into the core scene.
                if (audioParent == null)
                {
                    var audio = new GameObject("Audio");
                    SceneManager.MoveGameObjectToScene(audio, SceneManager.GetSceneByName(SceneName.CORE));
                    audioParent = audio.transform;
                }

                return audioParent;
            }
        }

        private static AudioMixerConfig MixerConfig
        {
            get
            {
                // If Resources.Load finds no asset it returns null, nothing is cached, and the
                // next access tries to load again.
                if (mixerConfig != null) return mixerConfig;

                var config = Resources.Load<AudioMixerConfig>("AudioMixerConfig");
                mixerConfig = config;

                return config;
            }
        }

        public static AudioSource CreateMusicAudioSource()
        {
            return CreateAudioSourceObject("Music", MixerConfig.MusicMixer);
        }

        public static AudioSource CreateSfxAudioSource()
        {
            return CreateAudioSourceObject("SFX", MixerConfig.SfxMixer);
        }

        private static AudioSource CreateAudioSourceObject(string name, AudioMixerGroup mixerGroup)
        {
            var audioSourceObject = new GameObject(name);
            audioSourceObject.transform.SetParent(AudioParent);

            var newAudioSource = audioSourceObject.AddComponent<AudioSource>();
            newAudioSource.outputAudioMixerGroup = mixerGroup;

            return newAudioSource;
        }
    }
}
