/*
 * Contract for challenges. It reports whether the feature is on and how many of all challenges are
 * complete. One active challenge moves from Start, which takes its id, to Complete, Fail or
 * Cancel. Single challenges are looked up by string id.
 */
using System.Collections.Generic;

namespace CalsaLio.Challenges.API.Models
{
    public interface IChallengesModel
    {
        bool IsEnabled { get; }
        bool CanBeShown { get; }

        int AllChallengesCount { get; }
        int CompletedChallengesCount { get; }

        bool IsChallengeActive { get; }
        ChallengeData ActiveChallenge { get; }
        
        void Init();

        void Start(string challengeId);
        void Complete();
        void Fail(string failMessage = null);
        void Cancel();

        bool IsCompleted(string challengeId);
        List<string> GetChallengesIds();

        ChallengeData GetChallenge(string challengeId);
    }
}
