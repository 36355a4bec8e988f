using CalsaLio.Strange;

namespace CalsaLio.Settings
{
    /// <summary>
    /// Displays GDPR Privacy Policy on press
    /// </summary>
    public class PrivacyPolicyButton : HButton
    {
    }
}
