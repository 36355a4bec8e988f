// The leaderboard (with the player's profile: best score, nickname, avatar), avatars, rate and
// feedback windows, built in code and registered under their "Windows/<Type>" paths over the
// generic ones, for Scenes.Register.
using CalsaLio.Feedback.API;
using CalsaLio.GameplayUI.Rater.Implementation;
using CalsaLio.Leaderboards;
using CalsaLio.Profile.Avatars;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Rate.API;
using CalsaLio.Score;
using CalsaLio.Windows;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Host.GameplayUIScenes;

namespace Host
{
	public static class SocialPrefabs
	{
		public static void Register()
		{
			Resources.Register("Windows/LeaderboardWindow", LeaderboardWindow);
			Resources.Register("Windows/AvatarsWindow", AvatarsWindow);
			Resources.Register("Windows/RateWindow", RateWindow);
			Resources.Register("Windows/FeedbackWindow", FeedbackWindow);
		}

		/// <summary>The player's avatar (opening the avatars window), nickname field and best
		/// score over the list of top players, a row each; a close button.</summary>
		private static GameObject LeaderboardWindow()
		{
			GameObject window = Window<LeaderboardWindow>();
			Label(window, "Title", "Leaderboard");
			GameObject profile = Child(window, "Profile");
			GameObject avatars = Button<AvatarsWindowButton>(profile, "AvatarsWindowButton");
			Child(avatars, "Avatar", typeof(Image), typeof(CurrentAvatarView));
			Child(profile, "Nickname", typeof(Image), typeof(NicknameView));
			Child(profile, "BestScore", typeof(BestScoreView));
			GameObject list = Child(window, "List", typeof(LeaderboardListView));
			Set(list.GetComponent<LeaderboardListView>(), "nodePrefab", SceneManager.BuildAsset(Row));
			CloseButton<CloseWindowButton>(window, "CloseLeaderboard");
			return window;
		}

		/// <summary>A row: place, trophy (first place only), avatar, nickname, score and the mark
		/// of the player's own row.</summary>
		private static LeaderboardNodeView Row()
		{
			GameObject row = new GameObject("Row", typeof(RectTransform), typeof(LeaderboardNodeView));
			var node = row.GetComponent<LeaderboardNodeView>();
			Set(node, "trophy", Child(row, "Trophy", typeof(Image)));
			Set(node, "currentPlayerSign", Child(row, "You", typeof(Image)));
			Set(node, "avatarImage", Child(row, "Avatar", typeof(Image)).GetComponent<Image>());
			Set(node, "placeField", Label(row, "Place", ""));
			Set(node, "nicknameField", Label(row, "Nickname", ""));
			Set(node, "scoreField", Label(row, "Score", ""));
			return node;
		}

		/// <summary>A button per avatar (Avatar0, Avatar1...), the current one framed; a close button.</summary>
		private static GameObject AvatarsWindow()
		{
			GameObject window = Window<AvatarsWindow>();
			Set(window.GetComponent<AvatarsWindow>(), "buttonsContainer", Child(window, "Avatars").transform);
			Set(window.GetComponent<AvatarsWindow>(), "buttonPrefab", SceneManager.BuildAsset(() =>
			{
				GameObject button = new GameObject("Avatar", typeof(RectTransform), typeof(Image), typeof(ChooseAvatarButton), typeof(NameBySibling));
				button.GetComponent<NameBySibling>().prefix = "Avatar";
				Set(button.GetComponent<ChooseAvatarButton>(), "avatarImage", Child(button, "Image", typeof(Image)).GetComponent<Image>());
				Set(button.GetComponent<ChooseAvatarButton>(), "frameObject", Child(button, "Frame", typeof(Image)));
				return button.GetComponent<ChooseAvatarButton>();
			}));
			CloseButton<CloseWindowButton>(window, "CloseAvatars");
			return window;
		}

		private static GameObject RateWindow()
		{
			GameObject window = Window<RateWindow>();
			Label(window, "Title", "Do you enjoy the game?");
			Label(Button<UpVoteButton>(window, "ThumbsUp"), "Label", "Yes");
			Label(Button<DownVoteButton>(window, "ThumbsDown"), "Label", "No");
			Label(CloseButton<CloseRateWindowButton>(window, "Later"), "Label", "Later");
			return window;
		}

		private static GameObject FeedbackWindow()
		{
			GameObject window = Window<FeedbackWindow>();
			Label(window, "Message", "Tell us what we could do better.");
			Label(Button<SendFeedbackButton>(window, "SendFeedback"), "Label", "Send feedback");
			Label(CloseButton<CloseFeedbackWindowButton>(window, "CloseFeedback"), "Label", "Close");
			return window;
		}
	}
}
