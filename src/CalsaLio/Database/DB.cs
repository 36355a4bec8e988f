/*
 * Static helpers that build Firebase Realtime Database references for the leaderboard. The path is
 * Leaderboards, then the GameName.FromBundleID key, then the user's uid, with Score, Nickname and
 * Avatar as children of each user.
 */
using Firebase.Database;
using CalsaLio.Firebase;
using CalsaLio.Utils;

namespace CalsaLio.Database
{
    public static class DB
    {
		/// <summary>
		/// Read on every access, so it reflects whatever HFirebaseDatabase.Instance holds at the
		/// time of the call.
		/// </summary>
		public static DatabaseReference Root {
            get { return HFirebaseDatabase.Instance.RootReference; }
        }

        public static class Leaderboard {
            private const string LEADERBOARDS = "Leaderboards";
            public const  string SCORE        = "Score";
            public const  string NICKNAME     = "Nickname";
            public const  string AVATAR       = "Avatar";

            private static DatabaseReference Self() => Root.Child(LEADERBOARDS).Child(GameName.FromBundleID);

            private static DatabaseReference User(string uid) => Self().Child(uid);

            public static DatabaseReference Score(string uid)    => User(uid).Child(SCORE);
            public static DatabaseReference Nickname(string uid) => User(uid).Child(NICKNAME);
            public static DatabaseReference Avatar(string uid)   => User(uid).Child(AVATAR);

            /// <summary>
            /// Orders users by their Score child and keeps the last entriesCount, which are the
            /// highest scores, returned lowest first. For example, 10 out of 50 users gives the top
            /// 10 in ascending order.
            /// </summary>
            public static Query TopPlayers(int entriesCount)
            {
                return Self().OrderByChild(SCORE).LimitToLast(entriesCount);
            }
        }
    }
}
