/*
 * Empty HButton subtype; the down-vote, sound, close and analytics mediators attach to it.
 */
using CalsaLio.Strange;

namespace CalsaLio.Rate.API
{
    public class DownVoteButton : HButton
    {}
}
