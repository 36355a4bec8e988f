/*
 * Shows or hides a score view according to the game's state, using a VisibilityData the subclass
 * picks from the gameplay UI visibility config. Each game signal maps to one flag. Start, continue
 * and resume use the gameplay flag, and pause uses the pause flag. Loss and end use the result
 * flag, continue start uses the continue flag, and restart uses the start flag. While a challenge
 * runs, the game-signal listeners are dropped and the view stays hidden. They are added back when
 * the challenge completes, fails or is canceled. A config change replaces the visibility data but
 * only takes effect at the next signal.
 */
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.GameplayUI.Config;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.Strange;
using UnityEngine.Events;

namespace CalsaLio.GameplayUI.Score
{
    public abstract class ScoreVisibilityMediator<T> : HMediator<T> where T : ScoreView
    {
        [Inject]
        protected GameStartSignal gameStart;
        [Inject]
        protected GameLostSignal gameLost;
        [Inject]
        protected GameContinueSignal gameContinue;
        [Inject]
        protected GameRestartSignal gameRestart;
        [Inject]
        protected OnContinueStartSignal continueStartSignal;
        [Inject]
        protected GamePauseSignal gamePause;
        [Inject]
        protected GameResumeSignal gameResume;
        [Inject]
        protected GameEndSignal gameEnd;
        
        [Inject]
        protected OnChallengeStartedSignal challengeStart;
        [Inject]
        protected ChallengeCompleteOkClickSignal challengeComplete;
        [Inject]
        protected ChallengeFailOkClickSignal challengeFail;
        [Inject]
        protected OnChallengeCanceledSignal challengeCancel;

        [Inject]
        protected IConfigService configService;
        
        /// <summary>
        /// Kept in a field so OnRemove can unsubscribe the same delegate; a new lambda there would
        /// not match this one.
        /// </summary>
        private UnityAction<AbstractConfig> handler;
        private GameplayUIVisibilityConfig uiVisibilityConfig;
        protected VisibilityData visibilityData;

        public override void OnRegister()
        {
            AddGameSignalsListeners();
            
            challengeStart.AddListener(OnChallengeStart);
            challengeComplete.AddListener(OnChallengeFinish);
            challengeFail.AddListener(OnChallengeFinish);
            challengeCancel.AddListener(OnChallengeCanceled);
            
            // The config instance is kept so the handler can later be detached from the same
            // object.
            uiVisibilityConfig = configService.GetConfig<GameplayUIVisibilityConfig>();
            handler = config =>
            {
                OnConfigChanged((GameplayUIVisibilityConfig) config);
            };
            uiVisibilityConfig.OnChanged += handler;
            // Called once directly, so visibilityData is filled before the start visibility is
            // applied on the next line.
            OnConfigChanged(uiVisibilityConfig);
            
            SetVisibilityForCondition(visibilityData.IsVisibleStart);
        }
        
        /// <summary>
        /// A canceled challenge puts the view back in its start state, then restores the game
        /// listeners the same way a finished challenge does.
        /// </summary>
        private void OnChallengeCanceled(string challengeId)
        {
            SetVisibilityForCondition(visibilityData.IsVisibleStart);
            OnChallengeFinish();
        }

        private void AddGameSignalsListeners()
        {
            gameStart.AddListener(OnGameStart);
            gameLost.AddListener(OnGameLost);
            gameContinue.AddListener(OnGameContinue);
            gameRestart.AddListener(OnGameRestart);
            continueStartSignal.AddListener(OnContinueStart);
            gamePause.AddListener(OnGamePause);
            gameResume.AddListener(OnGameResume);
            gameEnd.AddListener(OnGameEnd);
        }

        /// <summary>
        /// Game signals fired during a challenge are ignored until OnChallengeFinish adds the
        /// listeners back.
        /// </summary>
        private void OnChallengeStart(string challengeId)
        {
            RemoveGameSignalsListeners();
            
            View.Hide();
        }

        /// <summary>
        /// Completion and failure come through their OK-click signals, so the listeners return only
        /// after the player dismisses the result.
        /// </summary>
        private void OnChallengeFinish()
        {
            AddGameSignalsListeners();
        }
        
        private void OnGameStart()
        {
            SetVisibilityForCondition(visibilityData.IsVisibleGameplay);
        }
        
        private void OnGamePause()
        {
            SetVisibilityForCondition(visibilityData.IsVisiblePause);
        }

        private void OnGameLost()
        {
            SetVisibilityForCondition(visibilityData.IsVisibleResult);
        }
        
        private void OnContinueStart()
        {
            SetVisibilityForCondition(visibilityData.IsVisibleContinue);
        }
        
        /// <summary>
        /// Continuing after a loss uses the same flag as normal play.
        /// </summary>
        private void OnGameContinue()
        {
            SetVisibilityForCondition(visibilityData.IsVisibleGameplay);
        }
        
        private void OnGameRestart()
        {
            SetVisibilityForCondition(visibilityData.IsVisibleStart);
        }

        private void OnGameResume()
        {
            SetVisibilityForCondition(visibilityData.IsVisibleGameplay);
        }
        
        private void OnGameEnd()
        {
            SetVisibilityForCondition(visibilityData.IsVisibleResult);
        }

        /// <summary>
        /// Every state handler goes through here: true shows the view, false hides it.
        /// </summary>
        private void SetVisibilityForCondition(bool condition)
        {
            if (condition)
            {
                View.Show();
            }
            else
            {
                View.Hide();
            }
        }
        
        public override void OnRemove()
        {
            RemoveGameSignalsListeners();
            
            challengeStart.RemoveListener(OnChallengeStart);
            challengeComplete.RemoveListener(OnChallengeFinish);
            challengeFail.RemoveListener(OnChallengeFinish);
            challengeCancel.RemoveListener(OnChallengeCanceled);
            
            // uiVisibilityConfig stays null until OnRegister has fetched the config, so this check
            // guards removal before that point.
            if (uiVisibilityConfig != null)
            {
                uiVisibilityConfig.OnChanged -= handler;
            }
        }
        
        private void RemoveGameSignalsListeners()
        {
            gameStart.RemoveListener(OnGameStart);
            gameLost.RemoveListener(OnGameLost);
            gameContinue.RemoveListener(OnGameContinue);
            gameRestart.RemoveListener(OnGameRestart);
            continueStartSignal.RemoveListener(OnContinueStart);
            gamePause.RemoveListener(OnGamePause);
            gameResume.RemoveListener(OnGameResume);
            gameEnd.RemoveListener(OnGameEnd);
        }
        
        /// <summary>
        /// Subclasses choose their VisibilityData from the config here; it is called at
        /// registration and on every config change.
        /// </summary>
        protected abstract void OnConfigChanged(GameplayUIVisibilityConfig config);
    }
}
