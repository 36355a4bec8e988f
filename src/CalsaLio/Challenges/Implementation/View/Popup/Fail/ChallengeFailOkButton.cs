/*
 * Labels the fail popup's acknowledge button "Ok" in Start, using the text found in Awake.
 */
namespace CalsaLio.Challenges.Implementation.View.Popup.Fail
{
    public class ChallengeFailOkButton : ChallengePopupButtonBase
    {
        private const string OK = "Ok";
        
        protected override void Start()
        {
            base.Start();
            text.text = OK;
        }
    }
}
