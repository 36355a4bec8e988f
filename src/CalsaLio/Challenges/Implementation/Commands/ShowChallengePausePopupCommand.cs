/*
 * Looks up the challenge by the injected id and wraps it in the pause constructor. It then has the
 * window factory create and show a challenge popup from it. The constructor puts the popup in
 * pause mode with the name and description and keeps the close button.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.Implementation.View.Popup.Pause;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.Commands
{
    public class ShowChallengePausePopupCommand : HCommand
    {
        [Inject] private string challengeId;
        [Inject] private WindowFactory windowFactory;
        [Inject] private IChallengesModel challengesModel;

        public override void Execute()
        {
            ChallengeData challenge = challengesModel.GetChallenge(challengeId);
            ChallengePausePopupConstructor constructor = new ChallengePausePopupConstructor(challenge);

            windowFactory
                .CreateWindow<View.Popup.ChallengePopup, ChallengePausePopupConstructor>(constructor)
                .Show();
        }
    }
}
