/*
 * Sets up a challenge popup for a finished challenge: complete state with the challenge's id, its
 * name as the title, fixed success text, and no close button.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.View.Popup.Complete
{
    public class ChallengeCompletePopupConstructor : IWindowConstructor<ChallengePopup>
    {
        private const string TEXT = "Success!";
        
        private ChallengeData challenge;

        public ChallengeCompletePopupConstructor(ChallengeData challenge)
        {
            this.challenge = challenge;
        }
        
        public void Construct(ChallengePopup window)
        {
            // Initialize comes first because it creates the content that SetDescription writes to;
            // otherwise the text would be dropped.
            window.Initialize(ChallengePopupState.Complete, challenge.ConfigData.Id);
            window.SetTitle(challenge.ConfigData.Name);
            window.SetDescription(TEXT);
            window.HideCloseButton();
        }
    }
}
