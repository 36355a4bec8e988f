/*
 * Shows the resume button while the game is paused, hides it on resume or restart, and dispatches
 * the resume signal when it is clicked.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI
{
    public class ResumeButtonMediator : HButtonMediator<ResumeButton>
    {
        [Inject]
        private GamePauseSignal gamePause;
        [Inject]
        private GameResumeSignal gameResume;
        [Inject]
        private GameRestartSignal gameRestart;

        public override void OnRegister()
        {
            base.OnRegister();
            
            gamePause.AddListener(Show);
            gameResume.AddListener(Hide);
            gameRestart.AddListener(Hide);

            // Hidden at registration, so it first appears after a pause.
            View.Hide(false);
        }
        
        public override void OnRemove()
        {
            base.OnRemove();
            
            gamePause.RemoveListener(Show);
            gameResume.RemoveListener(Hide);
            gameRestart.RemoveListener(Hide);
        }

        protected override void OnClick()
        {
            // Dispatching resume also reaches this mediator's own listener, which hides the
            // button.
            gameResume.Dispatch();
        }
    }
}
