using strange.extensions.mediation.impl;

namespace CalsaLio.Settings
{
    /// <summary>
    /// Base class for each option on settings window
    /// </summary>
    public class SettingOptionBase : View
    {
    }
}
