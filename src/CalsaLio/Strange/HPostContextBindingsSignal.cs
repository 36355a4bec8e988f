/*
 * Parameterless signal that HContext dispatches in postBindings, after the base post-binding step
 * runs.
 */
namespace CalsaLio.Strange
{
    public class HPostContextBindingsSignal : HSignal
    {
        
    }
}
