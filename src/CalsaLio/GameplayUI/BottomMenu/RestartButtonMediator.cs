/*
 * A restart click restarts the game directly only when no challenge is active; during a challenge
 * it asks for the challenge pause popup instead.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.BottomMenu
{
	public class RestartButtonMediator : HButtonMediator<RestartButton>
	{
		[Inject] private GameRestartSignal gameRestart { get; set; }
        [Inject] private ShowChallengePausePopupSignal showChallengePausePopup { get; set; }
        [Inject] private IChallengesModel challengesModel { get; set; }

        protected override void OnClick()
        {
            if (!challengesModel.IsChallengeActive)
            {
                gameRestart.Dispatch();
            }
            else
            {
                // Relies on ActiveChallenge being set whenever IsChallengeActive is true; its
                // config id selects the popup's challenge.
                showChallengePausePopup.Dispatch(challengesModel.ActiveChallenge.ConfigData.Id);
            }
        }
    }
}
