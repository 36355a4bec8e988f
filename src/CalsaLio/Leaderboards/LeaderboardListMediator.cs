/*
 * Keeps the list view's row count in step with the leaderboard model. It subscribes to change
 * dispatches, renders the current data once at registration, and unsubscribes on removal.
 */
using System.Collections.Generic;
using CalsaLio.Strange;
using strange.extensions.injector.api;

namespace CalsaLio.Leaderboards
{
    public class LeaderboardListMediator : HMediator<LeaderboardListView>
    {
        [Inject]
        private ILeaderboardModel leaderboard;

        public override void OnRegister()
        {
            leaderboard.OnLeaderboardChange.AddListener(RefreshList);
            // Covers data loaded before this mediator registered, and assumes LeaderboardData is
            // already set.
            RefreshList(leaderboard.LeaderboardData);
        }

        private void RefreshList(List<LeaderboardNodeData> data)
        {
            View.RefreshList(data.Count);
        }

        public override void OnRemove()
        {
            leaderboard.OnLeaderboardChange.RemoveListener(RefreshList);
        }
    }
}
