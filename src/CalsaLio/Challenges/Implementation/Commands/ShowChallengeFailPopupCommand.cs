/*
 * Looks up the challenge by the injected id and wraps it in the fail constructor. It then asks the
 * window factory to create a challenge popup from it and show it. The constructor puts the popup
 * in fail mode and shows the last fail message or a default.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.Implementation.View.Popup.Fail;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Challenges.Implementation.Commands
{
    public class ShowChallengeFailPopupCommand : HCommand
    {
        [Inject] private string challengeId;
        [Inject] private WindowFactory windowFactory;
        [Inject] private IChallengesModel challengesModel;

        public override void Execute()
        {
            ChallengeData challenge = challengesModel.GetChallenge(challengeId);
            ChallengeFailPopupConstructor constructor = new ChallengeFailPopupConstructor(challenge);

            windowFactory
                .CreateWindow<View.Popup.ChallengePopup, ChallengeFailPopupConstructor>(constructor)
                .Show();
        }
    }
}
