/*
 * Int signal the score model dispatches with each newly set best score.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score
{
    public class OnBestScoreChangeSignal : HSignal<int>
    {
        
    }
}
