/*
 * Names the places in the game where an ad can be requested or shown.
 */
namespace CalsaLio.Ads.API.Data
{
    public enum AdPlacement
    {
        Default,
        Continue,
        Currency,
        Custom,
        /// <summary>
        /// With this explicit value, 4 is unused; Banner, FreeLetter and SpeedUpWordTimer follow as
        /// 6, 7 and 8.
        /// </summary>
        Restart = 5,
        Banner,
        FreeLetter,
        SpeedUpWordTimer
    }
}
