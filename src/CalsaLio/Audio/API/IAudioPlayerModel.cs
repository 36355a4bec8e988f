/*
 * Plays a given clip, a predefined sound effect type, or music, and returns the AudioSource it
 * used.
 */
using UnityEngine;

namespace CalsaLio.Audio.API {
    public interface IAudioPlayerModel {
        AudioSource PlaySfx(AudioClip clip);
        AudioSource PlaySfx(SfxType sfxType);
        AudioSource PlayMusic(AudioClip clip);
    }
}
