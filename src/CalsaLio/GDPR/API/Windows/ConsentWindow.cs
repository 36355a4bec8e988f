/*
 * Consent window type that ConsentWindowMediator fills with its button and back handling.
 */
namespace CalsaLio.GDPR.API.Windows
{
    public class ConsentWindow : GDPRWindow
    {
        
    }
}
