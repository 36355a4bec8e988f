/*
 * Leaderboard contract. Init with a user id, then publish your own best score, nickname and
 * avatar. LeaderboardData holds the entries, and OnLeaderboardChange signals updates.
 */
using System.Collections.Generic;

namespace CalsaLio.Leaderboards {
    public interface ILeaderboardModel {
        List<LeaderboardNodeData> LeaderboardData { get; }
        OnLeaderboardChangeSignal OnLeaderboardChange { get; }

        void Init(string uid);

        void SetMyBestScore(int score, string nickname, int avatar);
        void SetMyNickname(string nickname);
        void SetMyAvatar(int avatar);
    }
}
