/*
 * Drives the bottom menu's state from game lifecycle signals: start, resume and continue all
 * switch the view to its gameplay state, while pause, end, restart and continue start each have
 * their own state. On register the view is hidden and put in its start state before any listener
 * is attached.
 */
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.BottomMenu
{
    public class BottomMenuMediator : HMediator<BottomMenuView>
    {
        [Inject] private OnContinueStartSignal continueStart { get; set; }
        [Inject] private GameStartSignal gameStart { get; set; }
        [Inject] private GamePauseSignal gamePause { get; set; }
        [Inject] private GameResumeSignal gameResume { get; set; }
        [Inject] private GameEndSignal gameEnd { get; set; }
        [Inject] private GameRestartSignal gameRestart { get; set; }
        [Inject] private GameContinueSignal gameContinue { get; set; }
        
        public override void OnRegister()
        {
            View.Hide(false);
            View.SetStartState();

            gameStart.AddListener(View.SetGameplayState);
            gamePause.AddListener(View.SetPauseState);
            gameResume.AddListener(View.SetGameplayState);
            gameEnd.AddListener(View.SetResultState);
            gameRestart.AddListener(View.SetRestartState);
            gameContinue.AddListener(View.SetGameplayState);
            continueStart.AddListener(View.SetContinueState);
        }

        /// <summary>
        /// Must remove exactly the handler pairs added in OnRegister; a pair left attached would
        /// keep calling this view after the mediator is removed.
        /// </summary>
        public override void OnRemove()
        {
            gameStart.RemoveListener(View.SetGameplayState);
            gamePause.RemoveListener(View.SetPauseState);
            gameResume.RemoveListener(View.SetGameplayState);
            gameEnd.RemoveListener(View.SetResultState);
            gameRestart.RemoveListener(View.SetRestartState);
            gameContinue.RemoveListener(View.SetGameplayState);
            continueStart.RemoveListener(View.SetContinueState);
        }
    }
}
