/*
 * Empty HButton subtype; the about and sound mediators attach to it.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings
{
    public class AboutButton : HButton
    {}
}
