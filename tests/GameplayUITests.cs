/*
 * Tests the GameplayUI HUD by dispatching game signals and tapping buttons, then checking which
 * buttons are tappable, which windows open and what the continue offer does. Tappable reads the
 * scene for active, interactable buttons. Get takes signals and models from the GameplayUI
 * context, while game-end models come from CoreContext. Most steps run the engine loop for a while
 * afterwards so the views can react before an assertion. A fresh boot per test, from the
 * constructor, keeps the states from leaking between tests.
 */
using System.Linq;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Ads.API.Signals;
using CalsaLio.Core;
using CalsaLio.Core.Models;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Economy;
using CalsaLio.Economy.Bonuses.RetentionBonus;
using CalsaLio.GameplayUI.Config;
using CalsaLio.GameplayUI.Context;
using CalsaLio.GameplayUI.Continue;
using CalsaLio.GameplayUI.RedirectLinks;
using CalsaLio.GameplayUI.TopBar;
using CalsaLio.Leaderboards;
using CalsaLio.Quit;
using CalsaLio.Strange;
using CalsaLio.Windows;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Planes.Tests
{
	/// <summary>
	/// Jobs 26-28: the HUD of the GameplayUI scene, started by its context once Core loads it.
	/// </summary>
	public class GameplayUITests : TestPrefs
	{
		private readonly Host.Commands input = new Host.Commands(System.IO.TextWriter.Null);

		public GameplayUITests()
		{
			Host.Program.Boot();
		}


		/// <summary>
		/// Resolves from the GameplayUI context's binder. Models owned by Core, such as
		/// IGameEndModel, are fetched from CoreContext in the tests instead.
		/// </summary>
		private static T Get<T>() => HContext.GetContext<GameplayUIContext>().injectionBinder.GetInstance<T>();

		private static void Dispatch<T>() where T : Signal
		{
			// A second of engine loop follows each dispatch so the mediators and views can update
			// before the next assertion.
			Get<T>().Dispatch();
			EngineLoop.Run(1f);
		}

		private void Tap(string name)
		{
			input.Tap(name);
			EngineLoop.Run(1f);
		}

		/// <summary>The buttons a player can tap now, of those named.</summary>
		private static string[] Tappable(params string[] names)
		{
			// Filters the given names in their own order, so the result follows the argument
			// order, not scene order. A name counts only if some Selectable with it is active in
			// the hierarchy and interactable.
			return names.Where(n => Object.FindObjectsOfType<Selectable>().Any(s => s.name == n && s.interactable && s.gameObject.activeInHierarchy)).ToArray();
		}

		/// <summary>
		/// Every expected array below is written in this order, because Tappable keeps it.
		/// </summary>
		private static readonly string[] Menu = { "SettingsButton", "LeaderboardButton", "RaterButton", "PauseButton", "RestartButton", "ReplayButton", "QuitButton", "ResumeButton", "ContinueButton", "SkipContinueButton" };

		[Fact]
		public void BottomMenuFollowsTheGameState()
		{
			Assert.Equal(new[] { "SettingsButton", "LeaderboardButton" }, Tappable(Menu));

			Dispatch<GameStartSignal>();
			Assert.Equal(new[] { "PauseButton" }, Tappable(Menu));
			// The retention bonus coming due in play leaves the hidden customization button hidden.
			Get<RetentionBonusTimerUpdateSignal>().Dispatch(0);
			EngineLoop.Run(1f);
			// CustomizationButton is not in Menu, so it is named here explicitly.
			Assert.Equal(new[] { "PauseButton" }, Tappable("PauseButton", "CustomizationButton"));

			Tap("PauseButton");
			Assert.Equal(new[] { "SettingsButton", "RestartButton", "QuitButton", "ResumeButton" }, Tappable(Menu));

			Tap("ResumeButton");
			Assert.Equal(new[] { "PauseButton" }, Tappable(Menu));

			Dispatch<GameEndSignal>();
			Assert.Equal(new[] { "SettingsButton", "LeaderboardButton", "ReplayButton" }, Tappable(Menu));

			// A game played lets the rater button in from the next state on.
			Tap("ReplayButton");
			Assert.Equal(new[] { "SettingsButton", "LeaderboardButton", "RaterButton" }, Tappable(Menu));
		}

		[Fact]
		public void CustomizationButtonHidesWithoutItemsAndComesBackWithThem()
		{
			var economy = HContext.GetContext<CoreContext>().injectionBinder.GetInstance<IConfigService>().GetConfig<EconomyConfig>();
			var categories = economy.itemCategories;
			// Applying an empty list removes every item category. The old list is saved first so
			// it can be put back.
			economy.ApplyJson("{\"itemCategories\": []}");
			Dispatch<GameStartSignal>();
			Dispatch<GameEndSignal>();
			Assert.Empty(Tappable("CustomizationButton"));

			economy.itemCategories = categories;
			// The saved list is restored by assignment, then ApplyJson runs with an empty object,
			// which names no field.
			economy.ApplyJson("{}");
			Tap("ReplayButton");
			Assert.Equal(new[] { "CustomizationButton" }, Tappable("CustomizationButton"));
		}

		[Fact]
		public void MenuButtonsOpenTheirWindows()
		{
			IWindowModel windows = Get<IWindowModel>();
			Tap("LeaderboardButton");
			Assert.IsType<LeaderboardWindow>(windows.GetTop());
			// Closes the leaderboard window before the pause and quit taps on the HUD.
			windows.HideTopWindow();

			Dispatch<GameStartSignal>();
			Tap("PauseButton");
			Tap("QuitButton");
			Assert.IsType<QuitWindow>(windows.GetTop());
		}

		[Fact]
		public void WatchingTheContinueAdContinuesTheGame()
		{
			Dispatch<GameStartSignal>();
			int ended = 0;
			// Counts every GameEndSignal dispatch from here on, so the test can show that the
			// continue path ends nothing.
			Get<GameEndSignal>().AddListener(() => ended++);

			HContext.GetContext<CoreContext>().injectionBinder.GetInstance<IGameEndModel>().TryEndGame();
			EngineLoop.Run(1f);
			Assert.Equal(new[] { "ContinueButton", "SkipContinueButton" }, Tappable(Menu));
			// A fill below 1 shows the continue countdown has already started.
			Assert.True(Object.FindObjectOfType<ContinueButton>().GetComponent<Image>().fillAmount < 1);

			var ads = Get<IFullscreenAdsModel>();
			// Steps at most 600 frames until the Continue ad reports ready, so the tap below finds
			// an ad to play.
			for (int i = 0; i < 600 && !ads.IsAdReady(AdPlacement.Continue); i++)
			{
				EngineLoop.Step();
			}
			Tap("ContinueButton");
			Assert.Equal(new[] { "PauseButton" }, Tappable(Menu));
			Assert.Equal(0, ended);
		}

		[Fact]
		public void DecliningOrLettingTheOfferRunOutEndsTheGame()
		{
			IGameEndModel gameEnd = HContext.GetContext<CoreContext>().injectionBinder.GetInstance<IGameEndModel>();
			int ended = 0;
			// The listener is added before the game starts, so every end from here on is counted.
			Get<GameEndSignal>().AddListener(() => ended++);
			Dispatch<GameStartSignal>();

			gameEnd.TryEndGame();
			EngineLoop.Run(1f);
			Tap("SkipContinueButton");
			// Skipping ends the game at once: exactly one dispatch.
			Assert.Equal(1, ended);
			Assert.Contains("ReplayButton", Tappable(Menu));

			Tap("ReplayButton");
			Dispatch<GameStartSignal>();
			gameEnd.TryEndGame();
			// In the second round the offer still runs after 3 s and nothing has ended. By 6 s it
			// has run out and given the second end, so here the offer lasts between 3 and 6 s.
			EngineLoop.Run(3f);
			Assert.Equal(1, ended);
			EngineLoop.Run(3f);
			Assert.Equal(2, ended);
			// RaterButton now joins the menu because a game has been played.
			Assert.Equal(new[] { "SettingsButton", "LeaderboardButton", "RaterButton", "ReplayButton" }, Tappable(Menu));
		}

		[Fact]
		public void PauseHoldsTheOfferAndResumeGoesOnWithIt()
		{
			IContinueTimerModel timer = Get<IContinueTimerModel>();
			float left = 0;
			timer.OnUpdate.AddListener(p => left = p.TimeLeft);
			Dispatch<GameStartSignal>();
			HContext.GetContext<CoreContext>().injectionBinder.GetInstance<IGameEndModel>().TryEndGame();
			// Two seconds into the offer, so left already holds a value below the start.
			EngineLoop.Run(2f);

			Get<GamePauseSignal>().Dispatch();
			float paused = left;
			EngineLoop.Run(5f);
			// Five paused seconds leave TimeLeft exactly where it was, and the timer still counts
			// as on.
			Assert.Equal(paused, left);
			Assert.True(timer.IsOn);

			Get<GameResumeSignal>().Dispatch();
			EngineLoop.Run(1f);
			// One resumed second lowers TimeLeft by about one; the 0.1 margin on each side allows
			// for frame steps.
			Assert.InRange(left, paused - 1.1f, paused - 0.9f);
		}

		[Fact]
		public void OnlyAFinishedContinueAdContinues()
		{
			IContinueTimerModel timer = Get<IContinueTimerModel>();
			int continued = 0;
			float left = 0;
			Get<GameContinueSignal>().AddListener(() => continued++);
			timer.OnUpdate.AddListener(p => left = p.TimeLeft);
			Dispatch<GameStartSignal>();
			HContext.GetContext<CoreContext>().injectionBinder.GetInstance<IGameEndModel>().TryEndGame();
			EngineLoop.Run(1f);

			// The ad opens (the countdown stops) and fails: the countdown goes on.
			timer.StopTimer();
			// The value at the stop is the base for the check after the failed ad.
			float stopped = left;
			var adComplete = Get<OnAdCompleteSignal>();
			adComplete.Dispatch(new AdResultData(AdPlacement.Continue, AdResult.Failed, "test"));
			// A finished ad for another placement is ignored in the same way as the failed
			// Continue one.
			adComplete.Dispatch(new AdResultData(AdPlacement.Restart, AdResult.Finished, "test"));
			EngineLoop.Run(1f);
			Assert.Equal(0, continued);
			Assert.InRange(left, stopped - 1.1f, stopped - 0.9f);
			Assert.True(timer.IsOn);

			// No loop run follows: the game continues and the timer stops within this Dispatch
			// call.
			adComplete.Dispatch(new AdResultData(AdPlacement.Continue, AdResult.Finished, "test"));
			Assert.Equal(1, continued);
			Assert.False(timer.IsOn);
		}

		[Fact]
		public void HudShowsScoreThemeTopBarAndRedirectLinksAfterAGame()
		{
			var view = Resources.LoadAll<GameplayUIViewConfig>(string.Empty).Single();
			// Exactly one GameplayUIViewConfig must exist in Resources, or Single throws. Its
			// TopBar color is what the bar's image shows.
			Assert.Equal(view.GetColor(GameplayUIColorType.TopBar), Object.FindObjectOfType<TopBarView>().GetComponent<Image>().color);

			RedirectLinksView links = Object.FindObjectOfType<GameplayUIContextView>().transform.Find("RedirectLinks").GetComponent<RedirectLinksView>();
			Assert.False(links.gameObject.activeSelf);
			Dispatch<GameEndSignal>();
			Assert.True(links.gameObject.activeSelf);
			// Two link buttons appear at game end, the first tinted with a fixed color.
			Assert.Equal(2, links.GetComponentsInChildren<RedirectLinkButton>().Length);
			Assert.Equal(new Color(0.23f, 0.35f, 0.6f, 1), links.GetComponentsInChildren<RedirectLinkButton>()[0].GetComponent<Image>().color);
			Dispatch<GameRestartSignal>();
			Assert.False(links.gameObject.activeSelf);

			Dispatch<ToggleTopBarVisibilitySignal>();
			// FindObjectOfType returns only active objects, so null means no active TopBarView
			// after the first toggle; the second toggle brings one back.
			Assert.Null(Object.FindObjectOfType<TopBarView>());
			Dispatch<ToggleTopBarVisibilitySignal>();
			Assert.NotNull(Object.FindObjectOfType<TopBarView>());
		}
	}
}
