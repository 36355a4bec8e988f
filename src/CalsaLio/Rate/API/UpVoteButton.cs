/*
 * Empty HButton subtype; the up-vote, sound, close and analytics mediators attach to it.
 */
using CalsaLio.Strange;

namespace CalsaLio.Rate.API
{
    public class UpVoteButton : HButton
    {}
}
