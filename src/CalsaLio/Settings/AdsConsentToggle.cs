/*
 * Empty HToggle subtype; the ads-consent and toggle-sound mediators attach to it.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings
{
    public class AdsConsentToggle : HToggle
    {}
}
