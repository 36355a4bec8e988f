/*
 * Int signal the score model dispatches whenever the current score is assigned.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score
{
    public class OnCurrentScoreChangeSignal : HSignal<int>
    {
        
    }
}
