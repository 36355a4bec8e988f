/*
 * Crossfades between a gameplay and a menu music source and plays event sound effects. Awake loads
 * each music clip into its source, registers a pause handler and starts gameplay music. Pausing,
 * or being outside gameplay, switches to menu music, and resuming in gameplay switches back.
 * Effects are looked up by SoundType and played with their own pitch and volume.
 */
using System.Collections.Generic;
using DG.Tweening;
using CalsaLio.API;
using Planes.CoreModules;
using Planes.Utilities;
using UnityEngine;

namespace Planes.Sound
{
    public class SoundController : PlanesSingleton<SoundController>
    {
        [Header("Gameplay Music Settings")]
        [SerializeField]
        private MusicData gameplayMusicData;
        [SerializeField]
        private AudioSource gameplayMusicSource;

        [Header("Menu Music Settings")]
        [SerializeField]
        private MusicData menuMusicData;    
        [SerializeField]
        private AudioSource menuMusicSource;

        [Header("Events Audio Clips")]
        [SerializeField]
        private List<SoundData> sounds;

        private void Awake()
        {
            SetMusicClip(gameplayMusicSource, gameplayMusicData);
            SetMusicClip(menuMusicSource, menuMusicData);

            SetPauseListener();

            PlayGameplayMusic();
        }

        private void SetMusicClip(AudioSource audioSource, MusicData musicData)
        {
            if (musicData.Clip == null)
            {
                audioSource.volume = 0;
                audioSource.gameObject.SetActive(false);
                return;
            }
            audioSource.gameObject.SetActive(true);
            audioSource.clip = musicData.Clip;
            audioSource.volume = musicData.Volume;
            // The pitch drawn here is replaced on every switch by TweenAudioSources.
            audioSource.pitch = musicData.RandomizedPitch;
        }

        private void SetPauseListener()
        {
            var listener = GetComponent<PauseListener>();
            if (listener == null)
            {
                listener = gameObject.AddComponent<PauseListener>();
            }
            listener.AddPauseAction(OnPause);
        }

        private void OnPause(bool isGamePaused)
        {
            if (!isGamePaused && Core.Instance.IsInGameplay)
            {
                PlayGameplayMusic();
            }
            else
            {
                PlayMenuMusic();
            }
        }

        public void PlayMenuMusic()
        {
            TweenAudioSources(gameplayMusicSource, menuMusicSource, menuMusicData);
        }

        public void PlayGameplayMusic()
        {
            TweenAudioSources(menuMusicSource, gameplayMusicSource, gameplayMusicData);
        }

        private void TweenAudioSources(AudioSource startingSource, AudioSource targetSource, MusicData targetMusicData)
        {
            // Killing both sources' tweens first stops an earlier fade-out's OnComplete from
            // pausing the source about to play when the music switches back quickly.
            startingSource.DOKill();
            targetSource.DOKill();
            targetSource.pitch = targetMusicData.RandomizedPitch;
            targetSource.Play();
            // SetUpdate(true) runs the fades on unscaled time, so they progress even when
            // Time.timeScale is zero.
            startingSource.DOFade(0, targetMusicData.FadeTime).OnComplete(startingSource.Pause).SetUpdate(true);
            targetSource.DOFade(targetMusicData.Volume, targetMusicData.FadeTime).SetUpdate(true);
        }

        public void PlaySoundWithDelay(SoundType type, float delay)
        {
            // The final true makes the delay ignore the time scale.
            DOVirtual.DelayedCall(delay, () =>
            {
                PlaySound(type);
            }, true);
        }
        public void PlaySound(SoundType type)
        {
            // Uses the first entry of that type; if there is none, nothing plays.
            SoundData targetSoundData = sounds.Find(x => x.Type == type);
            if (targetSoundData == null)
            {
                return;
            }
            var source = HApi.Gameplay.PlaySfx(targetSoundData.GetNextClip());
            // Pitch and volume are set on the returned source after PlaySfx has been called.
            source.pitch = targetSoundData.RandomizedPitch;
            source.volume = targetSoundData.Volume;
        }
    }
}
