/*
 * Builds the challenge list from ChallengesConfig and tracks at most one active challenge. Start
 * sets it; Complete, Fail and Cancel each take it, clear it, then dispatch their signal with its
 * id. Completion is saved per id in player prefs and read back on Init.
 */
using System.Collections.Generic;
using System.Linq;
using CalsaLio.Challenges.API.Configs;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Config;
using CalsaLio.Utils.PlayerPrefs;

namespace CalsaLio.Challenges.Implementation.Models
{
    /// <summary>
    /// Challenges from ChallengesConfig; completed flags are kept in player prefs, one per id.
    /// </summary>
    public class ChallengesModel : IChallengesModel
    {
        /// <summary>
        /// The challenge id is appended to this prefix, e.g. id a1 gives the key
        /// CalsaLio.Challenges.completed.a1.
        /// </summary>
        private const string COMPLETED_KEY = "CalsaLio.Challenges.completed.";

        [Inject] private IConfigService configService;
        [Inject] private OnChallengeStartedSignal onChallengeStarted;
        [Inject] private OnChallengeCompletedSignal onChallengeCompleted;
        [Inject] private OnChallengeFailedSignal onChallengeFailed;
        [Inject] private OnChallengeCanceledSignal onChallengeCanceled;

        private readonly List<ChallengeData> challenges = new List<ChallengeData>();

        public bool IsEnabled { get; private set; }
        /// <summary>
        /// False when the feature is off or the config lists no challenges.
        /// </summary>
        public bool CanBeShown => IsEnabled && challenges.Count > 0;

        public int AllChallengesCount => challenges.Count;
        public int CompletedChallengesCount => challenges.Count(c => c.IsCompleted);

        public bool IsChallengeActive => ActiveChallenge != null;
        public ChallengeData ActiveChallenge { get; private set; }

        /// <summary>
        /// Must run before other members; clearing first means a second call rebuilds the list
        /// instead of duplicating it, and each entry gets its config index.
        /// </summary>
        public void Init()
        {
            var config = configService.GetConfig<ChallengesConfig>();
            IsEnabled = config.IsEnabled;
            challenges.Clear();
            for (var i = 0; i < config.Challenges.Count; i++)
            {
                var data = config.Challenges[i];
                challenges.Add(new ChallengeData(data, i, CompletedPP(data.Id).Value));
            }
        }

        /// <summary>
        /// GetChallenge throws for an unknown id before anything is set or dispatched.
        /// </summary>
        public void Start(string challengeId)
        {
            ActiveChallenge = GetChallenge(challengeId);
            onChallengeStarted.Dispatch(challengeId);
        }

        /// <summary>
        /// The active challenge is cleared before the dispatch: the game end that follows must not
        /// fail it.
        /// </summary>
        public void Complete()
        {
            var challenge = ActiveChallenge;
            ActiveChallenge = null;
            challenge.SetCompleted(true);
            CompletedPP(challenge.ConfigData.Id).Value = true;
            onChallengeCompleted.Dispatch(challenge.ConfigData.Id);
        }

        /// <summary>
        /// Like Complete, expects an active challenge; it stores the fail message on the challenge
        /// and writes no player prefs.
        /// </summary>
        public void Fail(string failMessage = null)
        {
            var challenge = ActiveChallenge;
            ActiveChallenge = null;
            challenge.LastFailMessage = failMessage;
            onChallengeFailed.Dispatch(challenge.ConfigData.Id);
        }

        public void Cancel()
        {
            var challenge = ActiveChallenge;
            ActiveChallenge = null;
            onChallengeCanceled.Dispatch(challenge.ConfigData.Id);
        }

        public bool IsCompleted(string challengeId)
        {
            return GetChallenge(challengeId).IsCompleted;
        }

        public List<string> GetChallengesIds()
        {
            return challenges.Select(c => c.ConfigData.Id).ToList();
        }

        /// <summary>
        /// First throws when no challenge has the id; with duplicate ids the earlier one in config
        /// order wins.
        /// </summary>
        public ChallengeData GetChallenge(string challengeId)
        {
            return challenges.First(c => c.ConfigData.Id == challengeId);
        }

        /// <summary>
        /// Returns a fresh BoolPP bound to the key built for that id.
        /// </summary>
        private static BoolPP CompletedPP(string challengeId)
        {
            return new BoolPP(COMPLETED_KEY + challengeId);
        }
    }
}
