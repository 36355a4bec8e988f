/*
 * Labels the start popup's button "Start" in Start, using the text found in Awake.
 */
namespace CalsaLio.Challenges.Implementation.View.Popup.Start
{
    public class ChallengeStartButton : ChallengePopupButtonBase
    {
        private const string START = "Start";
        
        protected override void Start()
        {
            base.Start();
            text.text = START;
        }
    }
}
