/*
 * Marker button type; its mediator holds all the behaviour.
 */
using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.View
{
    public class ChallengesButton : HButton
    {
    }
}
