/*
 * Empty HButton subtype bound only to the clear-data button mediator.
 */
using CalsaLio.Strange;

namespace CalsaLio.Settings.ClearData
{
    public class ClearDataButton : HButton
    {}
}
