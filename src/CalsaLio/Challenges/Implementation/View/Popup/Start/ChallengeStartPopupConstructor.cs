/*
 * Sets up a popup that offers a challenge: start state with its id, its name as the title and its
 * description; the close button stays available.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.View.Popup.Start
{
    public class ChallengeStartPopupConstructor : IWindowConstructor<ChallengePopup>
    {
        private ChallengeData challenge;

        public ChallengeStartPopupConstructor(ChallengeData challenge)
        {
            this.challenge = challenge;
        }
        
        public void Construct(ChallengePopup window)
        {
            // Runs first so that the description has content to land in.
            window.Initialize(ChallengePopupState.Start, challenge.ConfigData.Id);
            window.SetTitle(challenge.ConfigData.Name);
            window.SetDescription(challenge.ConfigData.Description);
        }
    }
}
