/*
 * Sets up a popup for a paused challenge: pause state with the challenge's name as the title and
 * its description; the close button stays visible.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.View.Popup.Pause
{
    public class ChallengePausePopupConstructor : IWindowConstructor<ChallengePopup>
    {
        private ChallengeData challenge;

        public ChallengePausePopupConstructor(ChallengeData challenge)
        {
            this.challenge = challenge;
        }
        
        public void Construct(ChallengePopup window)
        {
            // Runs first so that the description has content to land in.
            window.Initialize(ChallengePopupState.Pause, challenge.ConfigData.Id);
            window.SetTitle(challenge.ConfigData.Name);
            window.SetDescription(challenge.ConfigData.Description);
        }
    }
}
