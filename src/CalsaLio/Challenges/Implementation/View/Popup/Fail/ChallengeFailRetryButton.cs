/*
 * Labels the fail popup's retry button "Try again" in Start, using the text found in Awake.
 */
namespace CalsaLio.Challenges.Implementation.View.Popup.Fail
{
    public class ChallengeFailRetryButton : ChallengePopupButtonBase
    {
        private const string TRY_AGAIN = "Try again";
        
        protected override void Start()
        {
            base.Start();
            text.text = TRY_AGAIN;
        }
    }
}
