/*
 * Keeps the sound-effect and music flags in memory, reading them from player prefs once at
 * construction and defaulting to true when nothing is stored. The setters always change the
 * in-memory flag but write to prefs only when save is true. An unsaved change therefore lasts only
 * until a new AudioSwitch reads prefs again.
 */
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Audio.Implementation
{
    internal class AudioSwitch
    {
        private const string MUSIC_PLAYER_PREF = "CalsaLio.Audio.Music";
        private const string SFX_PLAYER_PREF = "CalsaLio.Audio.Sfx";

        private bool sfxEnabled;
        private bool musicEnabled;

        internal AudioSwitch()
        {
            sfxEnabled = HPlayerPrefs.GetBool(SFX_PLAYER_PREF, true);
            musicEnabled = HPlayerPrefs.GetBool(MUSIC_PLAYER_PREF, true);
        }

        internal bool GetSfxEnabled()
        {
            return sfxEnabled;
        }

        internal void SetSfxEnabled(bool value, bool save)
        {
            sfxEnabled = value;

            if (save)
            {
                HPlayerPrefs.SetBool(SFX_PLAYER_PREF, value);
            }
        }

        internal bool GetMusicEnabled()
        {
            return musicEnabled;
        }

        internal void SetMusicEnabled(bool value, bool save)
        {
            musicEnabled = value;

            if (save)
            {
                HPlayerPrefs.SetBool(MUSIC_PLAYER_PREF, value);
            }
        }
    }
}
