/*
 * Parameterless signal that HContext dispatches right after its base Launch finishes.
 */
namespace CalsaLio.Strange
{
    public class HLaunchContextSignal : HSignal
    {
        
    }
}
