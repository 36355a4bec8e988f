/*
 * Fills one leaderboard row from the model entry at the row's sibling index, turning the avatar id
 * into a sprite through the avatars factory. It repeats this on every leaderboard change until
 * removed.
 */
using CalsaLio.Profile.Avatars;
using CalsaLio.Strange;
using strange.extensions.injector.api;

namespace CalsaLio.Leaderboards
{
    public class LeaderboardNodeMediator : HMediator<LeaderboardNodeView>
    {
        [Inject]
        private AvatarsFactory avatarsFactory;
        [Inject]
        private ILeaderboardModel leaderboard;

        public override void OnRegister()
        {
            leaderboard.OnLeaderboardChange.AddListener(OnLeaderboardUpdate);
            OnLeaderboardUpdate(leaderboard.LeaderboardData);
        }

        private void OnLeaderboardUpdate(System.Collections.Generic.List<LeaderboardNodeData> leaderboardData)
        {
            // Rows can outnumber entries, for example while surplus rows wait for deferred
            // destruction; such rows keep their previous content.
            if (View.Index >= leaderboardData.Count)
            {
                return;
            }

            LeaderboardNodeData data = leaderboardData[View.Index];
            
            var avatarSprite = avatarsFactory.GetAvatar(data.Avatar);
            View.Refresh(data, avatarSprite);
        }

        public override void OnRemove()
        {
            leaderboard.OnLeaderboardChange.RemoveListener(OnLeaderboardUpdate);
        }
    }
}
