/*
 * States a challenge popup can show: start, fail, pause or complete.
 */
namespace CalsaLio.Challenges.Implementation.View.Popup
{
    public enum ChallengePopupState
    {
        Start,
        Fail,
        Pause,
        Complete
    }
}
