/*
 * Parameterless signal that HContext dispatches in postBindings, before the base post-binding step
 * runs.
 */
namespace CalsaLio.Strange
{
    public class HMapContextBindingsSignal : HSignal
    {
        
    }
}
