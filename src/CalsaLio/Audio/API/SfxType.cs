/*
 * Named sound effects that PlaySfx in IAudioPlayerModel can play by type.
 */
namespace CalsaLio.Audio.API {
    public enum SfxType {
        Other,
        Tap,
        Locked,
        ToggleOn,
        ToggleOff,
        OpenWindow,
        CloseWindow,
        CoinRewardIntro,
        CoinRewardExplode
    }
}
