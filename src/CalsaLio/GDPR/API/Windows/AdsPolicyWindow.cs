/*
 * Scrolling consent window for the ads policy, with no behaviour beyond ScrollGDPRWindow.
 */
namespace CalsaLio.GDPR.API.Windows
{
    public class AdsPolicyWindow : ScrollGDPRWindow
    {
        
    }
}
