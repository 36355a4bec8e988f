/*
 * Labels the pause popup's quit button "Exit" in Start, using the text found in Awake.
 */
namespace CalsaLio.Challenges.Implementation.View.Popup.Pause
{
    public class ChallengePauseCancelButton : ChallengePopupButtonBase
    {
        private const string EXIT = "Exit";
        
        protected override void Start()
        {
            base.Start();
            text.text = EXIT;
        }
    }
}
