/*
 * Empty HButton subtype; the rate window's close, sound and analytics mediators attach to it.
 */
using CalsaLio.Strange;

namespace CalsaLio.Rate.API
{
    public class CloseRateWindowButton : HButton
    {}
}
