/*
 * Keeps the top 50 leaderboard rows from the Firebase database and writes the player's own score,
 * nickname and avatar under the uid given to Init. Init and every write start a fresh load on a
 * coroutine, which waits for the query, replaces the list and dispatches the change signal. Write
 * tasks are not awaited, so a reload can run alongside them.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using CalsaLio.Database;
using CalsaLio.Utils;
using Firebase.Database;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Leaderboards
{
    /// <summary>
    /// The top players from the database, best first, with the player's own row marked; the own
    /// entry is written under the player's uid.
    /// </summary>
    [UsedImplicitly]
    public class LeaderboardModel : ILeaderboardModel
    {
        private const int ENTRIES_COUNT = 50;

        private string uid;

        public List<LeaderboardNodeData> LeaderboardData { get; private set; } = new List<LeaderboardNodeData>();

        [Inject]
        public OnLeaderboardChangeSignal OnLeaderboardChange { get; private set; }

        public void Init(string uid)
        {
            this.uid = uid;
            Load();
        }

        public void SetMyBestScore(int score, string nickname, int avatar)
        {
            // Until Init supplies a uid, every write is dropped without a load.
            if (uid == null)
            {
                return;
            }

            DB.Leaderboard.Score(uid).SetValueAsync(score);
            DB.Leaderboard.Nickname(uid).SetValueAsync(nickname);
            DB.Leaderboard.Avatar(uid).SetValueAsync(avatar);
            Load();
        }

        public void SetMyNickname(string nickname)
        {
            if (uid == null)
            {
                return;
            }

            DB.Leaderboard.Nickname(uid).SetValueAsync(nickname);
            Load();
        }

        public void SetMyAvatar(int avatar)
        {
            if (uid == null)
            {
                return;
            }

            DB.Leaderboard.Avatar(uid).SetValueAsync(avatar);
            Load();
        }

        private void Load()
        {
            // Each call starts its own coroutine, so overlapping loads each replace the list and
            // dispatch when they finish.
            CoroutineManager.StartCoroutine(LoadTopPlayers(DB.Leaderboard.TopPlayers(ENTRIES_COUNT).GetValueAsync()));
        }

        /// <summary>
        /// Waits for the query on the main thread; the query sorts ascending, so the rows are
        /// reversed.
        /// </summary>
        private IEnumerator LoadTopPlayers(Task<DataSnapshot> query)
        {
            // Polling the task every frame keeps reading the result on the coroutine.
            yield return new WaitUntil(() => query.IsCompleted);
            if (query.IsFaulted || query.IsCanceled)
            {
                Debug.LogErrorFormat("[Leaderboard] Loading failed: {0}", query.Exception);
                // On failure the previous list stays and no change signal fires.
                yield break;
            }

            // Scores returned as 10, 40, 90 become 90, 40, 10. Convert.ToInt64 turns a missing
            // value into 0, and a nickname that is not a string becomes null.
            LeaderboardData = query.Result.Children.Reverse().Select(node => new LeaderboardNodeData
            {
                IsMyNode = node.Key == uid,
                Nickname = node.Child(DB.Leaderboard.NICKNAME).Value as string,
                Avatar = System.Convert.ToInt64(node.Child(DB.Leaderboard.AVATAR).Value),
                Score = System.Convert.ToInt64(node.Child(DB.Leaderboard.SCORE).Value)
            }).ToList();
            OnLeaderboardChange.Dispatch(LeaderboardData);
        }
    }
}
