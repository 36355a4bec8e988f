/*
 * Looks up the challenge by the injected id and wraps it in the start constructor. It then has the
 * window factory build and show a challenge popup from it. The constructor puts the popup in start
 * mode with the challenge's name and description.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.Implementation.View.Popup.Start;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.Commands
{
    public class ShowChallengeStartPopupCommand : HCommand
    {
        [Inject] private string challengeId;
        [Inject] private WindowFactory windowFactory;
        [Inject] private IChallengesModel challengesModel;

        public override void Execute()
        {
            ChallengeData challenge = challengesModel.GetChallenge(challengeId);
            ChallengeStartPopupConstructor constructor = new ChallengeStartPopupConstructor(challenge);

            windowFactory
                .CreateWindow<View.Popup.ChallengePopup, ChallengeStartPopupConstructor>(constructor)
                .Show();
        }
    }
}
