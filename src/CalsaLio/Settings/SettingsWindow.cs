using CalsaLio.Windows;

namespace CalsaLio.Settings
{
    /// <summary>
    /// Settings window container
    /// </summary>
    public class SettingsWindow : Window
    {
        
    }
}
