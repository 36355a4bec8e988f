/*
 * Settings button whose behaviour comes entirely from UrlButton.
 */
using CalsaLio.Utils.UI;

namespace CalsaLio.Settings
{
    public class ContactButton : UrlButton
    {
    }
}
