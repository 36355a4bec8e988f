/*
 * Leaderboard model with no entries. Init publishes an empty list through the change signal, and
 * the score, nickname and avatar setters do nothing.
 */
using System.Collections.Generic;
using CalsaLio.Strange;
using JetBrains.Annotations;
using strange.extensions.injector.api;

namespace CalsaLio.Leaderboards
{
    [UsedImplicitly]
    public class NullLeaderboardModel : ILeaderboardModel
    {
        public List<LeaderboardNodeData> LeaderboardData { get; private set; }
        
        [Inject]
        public OnLeaderboardChangeSignal OnLeaderboardChange { get; private set; }
        
        public void Init(string uid)
        {
            // The uid is ignored, and each Init creates a new empty list, so listeners receive
            // zero rows.
            LeaderboardData = new List<LeaderboardNodeData>();
            
            OnLeaderboardChange.Dispatch(LeaderboardData);
        }
        
        public void SetMyBestScore(int score, string nickname, int avatar)
        {
        }

        public void SetMyNickname(string nickname)
        {
        }

        public void SetMyAvatar(int avatar)
        {
        }
    }
}
