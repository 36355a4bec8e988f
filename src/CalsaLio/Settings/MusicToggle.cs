using CalsaLio.Strange;

namespace CalsaLio.Settings
{
    /// <summary>
    /// Toggle for music
    /// </summary>
    public class MusicToggle : HToggle
    {
    }
}
