/*
 * Labels the completion popup's button "Ok" in Start, using the text found in Awake.
 */
namespace CalsaLio.Challenges.Implementation.View.Popup.Complete
{
    public class ChallengeCompleteOkButton : ChallengePopupButtonBase
    {
        private const string OK = "Ok";
        
        protected override void Start()
        {
            base.Start();
            text.text = OK;
        }
    }
}
