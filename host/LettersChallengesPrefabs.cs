// The letter quest's prefabs (window, tiles, dots, the letter picked up in the game) and the
// challenges' window and popup with its content prefabs, built in code for Scenes.Register.
using System;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Challenges.Implementation.View.Popup.Complete;
using CalsaLio.Challenges.Implementation.View.Popup.Fail;
using CalsaLio.Challenges.Implementation.View.Popup.Pause;
using CalsaLio.Challenges.Implementation.View.Popup.Start;
using CalsaLio.LetterCollection.Implementation.Game;
using CalsaLio.LetterCollection.Implementation.View;
using CalsaLio.LetterCollection.Implementation.View.Buttons;
using CalsaLio.Utils.UI;
using CalsaLio.Windows;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Host.GameplayUIScenes;

namespace Host
{
	public static class LettersChallengesPrefabs
	{
		/// <summary>Registers the prefabs LetterQuestAssetsConfig names and the windows WindowFactory finds in Resources.</summary>
		public static void Register()
		{
			Prefabs.Register<UILetter>("LetterQuest/UILetter");
			Prefabs.Register<RectTransform>("LetterQuest/UIDot", dot => dot.name = "UIDot");
			Resources.Register("LetterQuest/LetterGame2DAsset", BuildLetterPickup);
			Resources.Register("Windows/LettersWindow", BuildLettersWindow);
			Resources.Register("Windows/ChallengesWindow", BuildChallengesWindow);
			Resources.Register("Windows/ChallengePopup", BuildChallengePopup);
		}

		/// <summary>The letter picked up in the game: a world object with its text, background and trigger.</summary>
		private static GameObject BuildLetterPickup()
		{
			var letter = new GameObject("LetterGame2DAsset", typeof(CircleCollider2D), typeof(LetterGame2DAsset));
			letter.GetComponent<CircleCollider2D>().isTrigger = true;
			Set(letter.GetComponent<LetterGame2DAsset>(), "text", PlanesScene.Child(letter, "Text", typeof(TextMeshPro)).GetComponent<TextMeshPro>());
			Set(letter.GetComponent<LetterGame2DAsset>(), "background", PlanesScene.Child(letter, "Background", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>());
			return letter;
		}

		/// <summary>The letters window: the word's tiles with the free letter and claim buttons, or the timer to the next word.</summary>
		private static GameObject BuildLettersWindow()
		{
			var window = Window<LettersWindow>();
			var view = window.GetComponent<LettersWindow>();
			GameObject letters = Child(window, "Letters");
			GameObject timer = Child(window, "Timer");
			Set(view, "lettersContainer", letters);
			Set(view, "timerContainer", timer);
			Set(view, "lettersCache", Add<LettersWidget>(letters, "Widget"));
			Set(view, "timerCache", Add<TimerField>(timer, "TimerField"));
			Set(view, "fillImageCache", Add<Image>(timer, "Fill"));
			Set(view, "headerTextCache", Add<Text>(window, "Header"));
			Set(view, "lettersCountCache", Add<Text>(window, "Count"));
			Set(view, "rewardTextCache", Add<Text>(window, "Reward"));
			Set(view, "rewardImageCache", Add<Image>(window, "RewardIcon"));
			Set(view, "exitButton", CloseButton<CloseWindowButton>(window, "Exit"));
			Child(letters, "FreeLetter", typeof(FreeLetterButton));
			Child(letters, "ClaimReward", typeof(ClaimRewardButton));
			Child(timer, "SpeedItUp", typeof(SpeedItUpButton));
			return window;
		}

		/// <summary>The challenges list: the completed counter, a close button, the banner's placeholder and one item button a challenge (Challenge0, Challenge1...), made from its prefab.</summary>
		private static GameObject BuildChallengesWindow()
		{
			var window = Window<ChallengesWindow>();
			var view = window.GetComponent<ChallengesWindow>();
			Set(view, "counter", Add<TextMeshPro>(window, "Counter"));
			view.scrollContentTransform = (RectTransform)Child(window, "Content").transform;
			CloseButton<CloseWindowButton>(window, "Close");
			GameObject placeholder = Child(window, "BannerPlaceholder", typeof(LayoutElement), typeof(BannerPlaceholder));
			Set(placeholder.GetComponent<BannerPlaceholder>(), "layoutElement", placeholder.GetComponent<LayoutElement>());
			var item = new GameObject("ChallengeItem", typeof(RectTransform), typeof(Image), typeof(ChallengeItemButton), typeof(NameBySibling));
			item.GetComponent<NameBySibling>().prefix = "Challenge";
			Set(item.GetComponent<ChallengeItemButton>(), "background", item.GetComponent<Image>());
			Set(item.GetComponent<ChallengeItemButton>(), "indexText", Add<TextMeshPro>(item, "Index"));
			view.itemButtonPrefab = item.GetComponent<ChallengeItemButton>();
			return window;
		}

		/// <summary>The challenge popup, with a content prefab and its buttons for each state.</summary>
		private static GameObject BuildChallengePopup()
		{
			var popup = Window<ChallengePopup>();
			var view = popup.GetComponent<ChallengePopup>();
			Set(view, "title", Add<TextMeshPro>(popup, "Title"));
			Set(view, "closeButton", CloseButton<CloseWindowButton>(popup, "PopupClose").GetComponent<CloseWindowButton>());
			Set(view, "startContentPrefab", Content(typeof(ChallengeStartButton)));
			Set(view, "failContentPrefab", Content(typeof(ChallengeFailOkButton), typeof(ChallengeFailRetryButton)));
			Set(view, "pauseContentPrefab", Content(typeof(ChallengePauseCancelButton), typeof(ChallengePauseRetryButton)));
			Set(view, "completeContentPrefab", Content(typeof(ChallengeCompleteOkButton)));
			return popup;
		}

		private static ChallengePopupContentContainer Content(params Type[] buttons)
		{
			var content = new GameObject("Content", typeof(RectTransform), typeof(ChallengePopupContentContainer));
			var view = content.GetComponent<ChallengePopupContentContainer>();
			Set(view, "description", Add<TextMeshPro>(content, "Description"));
			GameObject container = Child(content, "Buttons");
			Set(view, "buttonsContainer", container);
			foreach (Type type in buttons)
			{
				Child(Child(container, type.Name, type), "Label", typeof(TextMeshPro));
			}
			return view;
		}

		private static T Add<T>(GameObject parent, string name) where T : Component => Child(parent, name, typeof(T)).GetComponent<T>();
	}
}
