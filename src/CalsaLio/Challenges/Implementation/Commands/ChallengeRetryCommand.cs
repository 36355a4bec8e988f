/*
 * Restarts the game, waits for the scene-loaded signal, then waits one more frame and dispatches
 * the start signal with the same challenge id. The handler removes itself on its first call, so
 * each retry starts the challenge only once, and a coroutine runs the delay because the command
 * has no frame loop.
 */
using System.Collections;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Utils;

namespace CalsaLio.Challenges.Implementation.Commands
{
    public class ChallengeRetryCommand : HCommand
    {
        [Inject]
        private string challengeId;
        [Inject]
        private GameRestartSignal gameRestart;
        [Inject]
        private ChallengeStartSignal challengeStartSignal;
        [Inject]
        private GameSceneLoadedSignal gameSceneLoaded;

        public override void Execute()
        {
            gameRestart.Dispatch();
            // The listener is added only after the restart dispatch returns, so it catches only a
            // load signal sent later than that.
            gameSceneLoaded.AddListener(OnGameRestarted);
        }

        private void OnGameRestarted()
        {
            gameSceneLoaded.RemoveListener(OnGameRestarted);
            CoroutineManager.StartCoroutine(WaitOneFrameAndStartChallenge());
        }

        private IEnumerator WaitOneFrameAndStartChallenge()
        {
            yield return null;
            challengeStartSignal.Dispatch(challengeId);
        }
    }
}
