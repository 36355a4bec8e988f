/*
 * Shows or hides the button that opens the challenges window. On its first Start and after each
 * game restart, it shows the button only if the model says challenges can be shown. It always
 * hides the button when a game starts. A click dispatches the signal that opens the window.
 */
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.Challenges.Implementation.View
{
    public class ChallengesButtonMediator : HButtonMediator<ChallengesButton>
    {
        [Inject] private IChallengesModel challengesModel;
        [Inject] private GameStartSignal gameStart;
        [Inject] private GameRestartSignal gameRestart;
        [Inject] private ShowChallengesWindowSignal showChallengesWindowSignal;

        public override void OnRegister()
        {
            // The base class registers first and is removed last, so its own button wiring wraps
            // these two signal listeners.
            base.OnRegister();
            gameStart.AddListener(Hide);
            gameRestart.AddListener(TryShow);
        }

        public override void OnRemove()
        {
            gameStart.RemoveListener(Hide);
            gameRestart.RemoveListener(TryShow);
            base.OnRemove();
        }

        private void Start()
        {
            TryShow();
        }

        private void TryShow()
        {
            if (challengesModel.CanBeShown)
            {
                Show();
            }
            else
            {
                Hide();
            }
        }

        protected override void OnClick()
        {
            showChallengesWindowSignal.Dispatch();
        }
    }
}
