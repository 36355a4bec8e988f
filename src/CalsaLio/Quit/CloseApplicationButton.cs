/*
 * Empty HButton subtype; the quit and sound mediators attach to it.
 */
using CalsaLio.Strange;

namespace CalsaLio.Quit
{
    public class CloseApplicationButton : HButton
    {}
}
