/*
 * Parameterless signal that ConfigService dispatches after loading configs and after reapplying
 * remote values.
 */
using CalsaLio.Strange;

namespace CalsaLio.Config
{
    public class OnConfigChangeSignal : HSignal { }
}
