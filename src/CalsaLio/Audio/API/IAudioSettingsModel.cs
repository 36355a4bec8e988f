/*
 * On and off state for sound effects and music, changed through switch calls whose save argument
 * defaults to true.
 */
namespace CalsaLio.Audio.API {
    public interface IAudioSettingsModel {
        bool SfxEnabled { get; }
        bool MusicEnabled { get; }

        void Init();

        void SwitchSfx(bool mode, bool save = true);
        void SwitchMusic(bool mode, bool save = true);
    }
}
