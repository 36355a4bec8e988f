/*
 * Payload-free signal type; it adds no members to HSignal.
 */
using CalsaLio.Strange;

namespace CalsaLio.Score
{
    public class UpdateBestScoreSignal : HSignal
    {}
}
