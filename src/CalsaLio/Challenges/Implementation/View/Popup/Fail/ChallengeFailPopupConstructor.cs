/*
 * Sets up a challenge popup for a failed run: fail state with the challenge's id, its name as the
 * title, a failure message, and no close button.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Utils.Extensions;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.View.Popup.Fail
{
    public class ChallengeFailPopupConstructor : IWindowConstructor<ChallengePopup>
    {
        private const string TEXT = "Fail!";
        
        private ChallengeData challenge;

        public ChallengeFailPopupConstructor(ChallengeData challenge)
        {
            this.challenge = challenge;
        }
        
        public void Construct(ChallengePopup window)
        {
            window.Initialize(ChallengePopupState.Fail, challenge.ConfigData.Id);
            window.SetTitle(challenge.ConfigData.Name);
            // Prefers the challenge's last fail message; when IsNotEmpty is false for it, the
            // fixed "Fail!" text is shown instead.
            window.SetDescription(challenge.LastFailMessage.IsNotEmpty() ? challenge.LastFailMessage : TEXT);
            window.HideCloseButton();
        }
    }
}
