/*
 * Looks up the challenge by the injected id and wraps it in the completion constructor. It then
 * asks the window factory to create a challenge popup from that constructor and show it. The
 * constructor puts the popup in complete mode with the challenge name and success text.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.Implementation.View.Popup.Complete;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.Commands
{
    public class ShowChallengeCompletePopupCommand : HCommand
    {
        [Inject] private string challengeId;
        [Inject] private WindowFactory windowFactory;
        [Inject] private IChallengesModel challengesModel;

        public override void Execute()
        {
            ChallengeData challenge = challengesModel.GetChallenge(challengeId);
            ChallengeCompletePopupConstructor constructor = new ChallengeCompletePopupConstructor(challenge);

            windowFactory
                .CreateWindow<View.Popup.ChallengePopup, ChallengeCompletePopupConstructor>(constructor)
                .Show();
        }
    }
}
