/*
 * Labels the pause popup's retry button "Retry" in Start, using the text found in Awake.
 */
namespace CalsaLio.Challenges.Implementation.View.Popup.Pause
{
    public class ChallengePauseRetryButton : ChallengePopupButtonBase
    {
        private const string RETRY = "Retry";
        
        protected override void Start()
        {
            base.Start();
            text.text = RETRY;
        }
    }
}
