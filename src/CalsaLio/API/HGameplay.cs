/*
 * Gives game code one object for gameplay services. It resolves models and signals from the
 * instance provider once, then forwards calls for starting, losing, scoring, saving, sound and
 * letter collection to them. It also re-raises pause, resume, continue, game end and challenge
 * start signals as the public UnityAction events. The constructor subscribes the handlers and the
 * explicit Dispose removes them, so an instance keeps receiving signals until it is disposed
 * through IDisposable. Each handler catches and logs any exception thrown while its event runs, so
 * a failing subscriber never propagates into the signal that raised it.
 */
using System;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Core.Models;
using CalsaLio.Core.Signals;
using CalsaLio.LetterCollection.API;
using CalsaLio.Save;
using CalsaLio.Score;
using CalsaLio.Statistics.API;
using CalsaLio.Utils.Extensions;
using JetBrains.Annotations;
using strange.framework.api;
using UnityEngine;

using UnityEngine.Events;

namespace CalsaLio.API
{
    public class HGameplay : IDisposable
    {
        private readonly CalsaLio.Audio.API.IAudioPlayerModel audioPlayer;
        private readonly CalsaLio.Save.ICustomSaveModel customSaveModel;
        private readonly CalsaLio.Score.IScoreModel scoreModel;
        private readonly CalsaLio.Core.Models.IGameEndModel gameEndModel;
        private readonly CalsaLio.LetterCollection.API.ILetterQuestModel lettersModel;
        private readonly CalsaLio.Statistics.API.ISessionStatistics sessionStatistics;
        private readonly CalsaLio.Ads.Implementation.Models.InterstitialsDisplayModel interstitialsDisplayModel;

        private readonly CalsaLio.Core.Signals.GameStartSignal gameStartSignal;
        private readonly CalsaLio.Core.Signals.GameEndSignal gameEndSignal;
        private readonly CalsaLio.Score.UpdateBestScoreSignal updateBestScoreSignal;

        private readonly CalsaLio.Core.Signals.GameContinueSignal gameContinueSignal;
        private readonly CalsaLio.Core.Signals.GamePauseSignal gamePauseSignal;
        private readonly CalsaLio.Core.Signals.GameResumeSignal gameResumeSignal;
        private readonly CalsaLio.Core.Signals.NewLevelSignal newLevelSignal;
        private readonly CalsaLio.Core.Signals.EndLevelSignal endLevelSignal;
        private readonly CalsaLio.Core.Signals.CurrentLevelChangeSignal currentLevelChangeSignal;

        private readonly CalsaLio.Challenges.API.Signals.OnChallengeStartedSignal onChallengeStartedSignal;
        private readonly CalsaLio.Challenges.API.Signals.ChallengeCompleteSignal challengeCompleteSignal;
        private readonly CalsaLio.Challenges.API.Signals.ChallengeFailSignal challengeFailSignal;

        /// <summary>
        /// Raised with true when the pause signal fires and with false when the resume signal
        /// fires, so one handler covers both states.
        /// </summary>
        [PublicAPI]
        public event UnityAction<bool> OnGamePause;

        [PublicAPI]
        public event UnityAction OnGameContinue;

        [PublicAPI]
        public event UnityAction<string> OnChallengeStart;

        [PublicAPI]
        public event UnityAction OnGameEnd;

        /// <summary>
        /// Every dependency is resolved here up front. The five signals that feed the public events
        /// are stored in their fields before AddListener is called, and Dispose removes exactly
        /// those five handlers.
        /// </summary>
        public HGameplay(IInstanceProvider instanceProvider)
        {
            audioPlayer = instanceProvider.GetInstance<CalsaLio.Audio.API.IAudioPlayerModel>();
            customSaveModel = instanceProvider.GetInstance<CalsaLio.Save.ICustomSaveModel>();
            scoreModel = instanceProvider.GetInstance<CalsaLio.Score.IScoreModel>();
            gameEndModel = instanceProvider.GetInstance<CalsaLio.Core.Models.IGameEndModel>();
            lettersModel = instanceProvider.GetInstance<CalsaLio.LetterCollection.API.ILetterQuestModel>();
            sessionStatistics = instanceProvider.GetInstance<CalsaLio.Statistics.API.ISessionStatistics>();
            interstitialsDisplayModel = instanceProvider.GetInstance<CalsaLio.Ads.Implementation.Models.InterstitialsDisplayModel>();

            gameStartSignal = instanceProvider.GetInstance<CalsaLio.Core.Signals.GameStartSignal>();
            updateBestScoreSignal = instanceProvider.GetInstance<CalsaLio.Score.UpdateBestScoreSignal>();
            newLevelSignal = instanceProvider.GetInstance<CalsaLio.Core.Signals.NewLevelSignal>();
            endLevelSignal = instanceProvider.GetInstance<CalsaLio.Core.Signals.EndLevelSignal>();
            currentLevelChangeSignal = instanceProvider.GetInstance<CalsaLio.Core.Signals.CurrentLevelChangeSignal>();
            challengeCompleteSignal = instanceProvider.GetInstance<CalsaLio.Challenges.API.Signals.ChallengeCompleteSignal>();
            challengeFailSignal = instanceProvider.GetInstance<CalsaLio.Challenges.API.Signals.ChallengeFailSignal>();

            gameContinueSignal = instanceProvider.GetInstance<CalsaLio.Core.Signals.GameContinueSignal>();
            gameContinueSignal.AddListener(ContinueGame);

            gamePauseSignal = instanceProvider.GetInstance<CalsaLio.Core.Signals.GamePauseSignal>();
            gamePauseSignal.AddListener(PauseGame);

            gameResumeSignal = instanceProvider.GetInstance<CalsaLio.Core.Signals.GameResumeSignal>();
            gameResumeSignal.AddListener(ResumeGame);

            gameEndSignal = instanceProvider.GetInstance<CalsaLio.Core.Signals.GameEndSignal>();
            gameEndSignal.AddListener(EndGame);

            onChallengeStartedSignal = instanceProvider.GetInstance<CalsaLio.Challenges.API.Signals.OnChallengeStartedSignal>();
            onChallengeStartedSignal.AddListener(StartChallenge);
        }

        /// <summary>
        /// Explicit implementation, so it is reached only through an IDisposable reference. The
        /// null checks skip any signal field that was never set.
        /// </summary>
        void IDisposable.Dispose()
        {
            Debug.Log("[HGameplay] Dispose");

            if (gameContinueSignal != null)
                gameContinueSignal.RemoveListener(ContinueGame);

            if (gamePauseSignal != null)
                gamePauseSignal.RemoveListener(PauseGame);

            if (gameResumeSignal != null)
                gameResumeSignal.RemoveListener(ResumeGame);

            if (gameEndSignal != null)
                gameEndSignal.RemoveListener(EndGame);

            if (onChallengeStartedSignal != null)
                onChallengeStartedSignal.RemoveListener(StartChallenge);
        }

        [PublicAPI]
        public void StartGame()
        {
            gameStartSignal.Dispatch();
        }

        [PublicAPI]
        public void LoseGame(string reason = null)
        {
            gameEndModel.TryEndGame(reason);
        }

        [PublicAPI]
        public T GetCustomSave<T>() where T : new()
        {
            // Without a save model a fresh default T is returned, which is why T needs a
            // parameterless constructor.
            return customSaveModel == null ? new T() : customSaveModel.GetCustom<T>();
        }

        [PublicAPI]
        public void SetCustomSave<T>(T save)
        {
            // Without a save model the value is dropped without notice, so a later GetCustomSave
            // returns a new T instead.
            if (customSaveModel != null)
                customSaveModel.SetCustom(save);
        }

        [PublicAPI]
        public void SetCurrentScore(int score)
        {
            // Writes the score straight into the model; the best score is not touched until
            // UpdateBestScore dispatches its signal.
            scoreModel.CurrentScore = score;
        }

        [PublicAPI]
        public void UpdateBestScore()
        {
            updateBestScoreSignal.Dispatch();
        }

        [PublicAPI]
        public int GetBestScore()
        {
            // Returns 0 when no custom save model was resolved, even though the value itself is
            // read from the score model.
            return customSaveModel == null ? 0 : scoreModel.BestScore;
        }

        [PublicAPI]
        public AudioSource PlaySfx(AudioClip clip)
        {
            return audioPlayer.PlaySfx(clip);
        }

        [PublicAPI]
        public AudioSource PlayMusic(AudioClip clip)
        {
            return audioPlayer.PlayMusic(clip);
        }

        [PublicAPI]
        public bool TryGetLetter(out GameObject letterObject, Transform parent)
        {
            // The bool comes from the letter model; rely on letterObject only when it is true.
            return lettersModel.TryGetLetterGameObject(out letterObject, parent);
        }

        [PublicAPI]
        public void CollectLetter(char letter)
        {
            // Passes false as the second argument for every letter collected through this facade.
            lettersModel.CollectLetter(letter, false);
        }

        private void PauseGame()
        {
            // Any exception thrown by an OnGamePause subscriber is logged here instead of reaching
            // the pause signal; ResumeGame, ContinueGame, EndGame and StartChallenge guard their
            // events the same way.
            try
            {
                OnGamePause.Dispatch(true);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        private void ResumeGame()
        {
            try
            {
                OnGamePause.Dispatch(false);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        private void ContinueGame()
        {
            try
            {
                OnGameContinue.Dispatch();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        private void EndGame()
        {
            try
            {
                OnGameEnd.Dispatch();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        public void NewLevel(UnityAction startNewLevelAction)
        {
            // StartNewLevel runs only as the callback of TryShowAd with the Restart placement, so
            // when the level starts depends on the interstitials model calling back.
            interstitialsDisplayModel.TryShowAd(AdPlacement.Restart, () => StartNewLevel(startNewLevelAction));
        }

        /// <summary>
        /// The internal new-level signal goes out before the caller's action runs, so its listeners
        /// react before the game code starts the level.
        /// </summary>
        private void StartNewLevel(UnityAction startNewLevelAction)
        {
            newLevelSignal.Dispatch();
            startNewLevelAction.Dispatch();
        }

        public void EndLevel()
        {
            endLevelSignal.Dispatch();
        }

        [PublicAPI]
        public void SetCurrentLevel(int level)
        {
            // The level number only travels in the signal; nothing is stored here.
            currentLevelChangeSignal.Dispatch(level);
        }

        public void SetCurrentStage(int stage)
        {
            // Written directly to session statistics; no signal is dispatched for a stage change.
            sessionStatistics.CurrentStage = stage;
        }

        private void StartChallenge(string challengeId)
        {
            try
            {
                // Passes on the challenge id received from the challenge-started signal unchanged.
                OnChallengeStart.Dispatch(challengeId);
            }
            catch (Exception e)
            {
                Debug.LogError(e);
            }
        }

        /// <summary>
        /// Вызвать, когда текущий квест успешно выполнен
        /// </summary>
        [PublicAPI]
        public void CompleteChallenge()
        {
            // Dispatches without an id, so the receiver of the signal decides which challenge it
            // applies to.
            challengeCompleteSignal.Dispatch();
        }

        /// <summary>
        /// Вызвать, когда выполнение квеста провалено
        /// </summary>
        [PublicAPI]
        public void FailChallenge(string failMessage = null)
        {
            // The message, null by default, is passed into the signal unchanged.
            challengeFailSignal.Dispatch(failMessage);
        }
    }
}
