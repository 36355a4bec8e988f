/*
 * Scrolling window for the terms, driven by TermsUpdateWindowMediator.
 */
namespace CalsaLio.GDPR.API.Windows
{
    public class TermsUpdateWindow : ScrollGDPRWindow
    {
        
    }
}
