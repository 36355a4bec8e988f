using CalsaLio.Strange;

namespace CalsaLio.Settings
{
    /// <summary>
    /// ToggleOption for turning sfx on and off
    /// </summary>
    public class SfxToggle : HToggle
    {
    }
}
