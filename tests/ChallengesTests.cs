/*
 * Drives challenges end to end through the booted program. The challenges window lists items,
 * tapping one opens a popup whose start button activates the challenge, and the gameplay API or a
 * game end then completes or fails it. The same popup then moves into its Complete or Fail state.
 * The helpers read the single shown popup's description and the window's counter text, so each
 * call expects exactly one such popup or window to be shown. Completion is also checked against a
 * freshly injected model to show that it was stored.
 */
using System.Linq;
using CalsaLio.API;
using CalsaLio.Challenges.API.Models;
using CalsaLio.Challenges.API.Signals;
using CalsaLio.Challenges.Implementation.Models;
using CalsaLio.Challenges.Implementation.View;
using CalsaLio.Challenges.Implementation.View.Popup;
using CalsaLio.Challenges.Implementation.View.Popup.Complete;
using CalsaLio.Challenges.Implementation.View.Popup.Fail;
using CalsaLio.Challenges.Implementation.View.Popup.Pause;
using CalsaLio.Challenges.Implementation.View.Popup.Start;
using CalsaLio.Core;
using CalsaLio.Core.Signals;
using CalsaLio.Strange;
using CalsaLio.Windows;
using TMPro;
using UnityEngine;
using Xunit;

namespace Planes.Tests
{
	/// <summary>Job 22: challenges run through their window, popups and signals in the booted program.</summary>
	public class ChallengesTests : ProgramTests
	{
		/// <summary>
		/// Single throws if no popup or more than one is shown, so each call also checks that
		/// exactly one is open.
		/// </summary>
		private static ChallengePopup Popup() => Shown<ChallengePopup>().Single();

		/// <summary>
		/// Reads the text named Description inside the popup's single content container, which is
		/// the text that changes between the start, complete and fail states.
		/// </summary>
		private static string Description(ChallengePopup popup) => popup.GetComponentsInChildren<ChallengePopupContentContainer>().Single()
			.GetComponentsInChildren<TextMeshPro>().First(t => t.name == "Description").text;

		private static string Counter() => Shown<ChallengesWindow>().Single().GetComponentsInChildren<TextMeshPro>().First(t => t.name == "Counter").text;

		[Fact]
		public void ChallengeStartedFromItsPopupCompletesAndStaysCompleted()
		{
			int restarts = 0, ends = 0;
			Get<GameRestartSignal>().AddListener(() => restarts++);
			Get<GameEndSignal>().AddListener(() => ends++);

			Get<ShowChallengesWindowSignal>().Dispatch();
			// Half a second of engine time lets the window finish opening before its item buttons
			// are read.
			EngineLoop.Run(0.5f);
			ChallengeItemButton[] items = Shown<ChallengesWindow>().Single().GetComponentsInChildren<ChallengeItemButton>();
			Assert.Equal(new[] { "1", "2", "3" }, items.Select(i => i.GetComponentInChildren<TextMeshPro>().text));
			Assert.Equal("0/3", Counter());

			Tap(items[0].name);
			Assert.Equal("Land 5 planes.", Description(Popup()));
			Tap(nameof(ChallengeStartButton));

			var model = Get<IChallengesModel>();
			Assert.Equal("land_5", model.ActiveChallenge.ConfigData.Id);
			Assert.Empty(Shown<ChallengesWindow>());

			HApi.Gameplay.CompleteChallenge();
			// One step lets the completion reach the popup. It switches to the Complete state with
			// its close button hidden, so OK is the only way out.
			EngineLoop.Step();
			ChallengePopup popup = Popup();
			Assert.Equal(ChallengePopupState.Complete, popup.ActiveState);
			Assert.Equal("Success!", Description(popup));
			Assert.False(popup.GetComponentInChildren<CloseWindowButton>(true).gameObject.activeSelf);
			Assert.Equal(1, ends);
			Assert.False(model.IsChallengeActive);

			// OK restarts the game once, and the counter moves from 0/3 to 1/3.
			Tap(nameof(ChallengeCompleteOkButton));
			Assert.Equal(1, restarts);
			Assert.Equal("1/3", Counter());

			// A new ChallengesModel gets its dependencies from the Core context's injector and is
			// then initialised, so what it reports comes from storage rather than from the live
			// model.
			var reloaded = new ChallengesModel();
			HContext.GetContext<CoreContext>().injectionBinder.injector.Inject(reloaded, false);
			reloaded.Init();
			Assert.True(reloaded.IsCompleted("land_5"));
			Assert.False(reloaded.IsCompleted("land_15"));
			Assert.Equal(1, reloaded.CompletedChallengesCount);
		}

		[Fact]
		public void HudButtonHidesForTheGameComesBackOnRestartAndOpensTheList()
		{
			GameObject button = GameObject.Find("ChallengesButton");
			Assert.True(button.activeSelf);
			Tap("StartGameButton");
			Assert.False(button.activeSelf);
			Tap("PauseButton");
			Tap("RestartButton");
			Tap("ChallengesButton");
			Assert.Equal(3, Shown<ChallengesWindow>().Single().GetComponentsInChildren<ChallengeItemButton>().Length);
		}

		[Fact]
		public void GameEndFailsTheChallengeRetryStartsItAfterTheReloadAndExitCancels()
		{
			var model = Get<IChallengesModel>();
			string canceled = null;
			Get<OnChallengeCanceledSignal>().AddListener(id => canceled = id);

			Get<ChallengeStartSignal>().Dispatch("land_15");
			Get<GameEndSignal>().Dispatch();
			EngineLoop.Step();
			Assert.False(model.IsChallengeActive);
			Assert.Equal(ChallengePopupState.Fail, Popup().ActiveState);
			Assert.Equal("Fail!", Description(Popup()));

			// Retry leaves the challenge inactive until a second of engine time has passed; the
			// challenge starts again only after the reload.
			input.Tap(nameof(ChallengeFailRetryButton));
			Assert.False(model.IsChallengeActive);
			EngineLoop.Run(1f);
			Assert.Equal("land_15", model.ActiveChallenge.ConfigData.Id);

			Tap("StartGameButton");
			Tap("PauseButton");
			Tap("RestartButton");
			// The pause popup for an active challenge shows its description. Cancelling from it
			// raises OnChallengeCanceledSignal with the id, returns to the challenges window and
			// does not mark the challenge completed.
			Assert.Equal("Land 15 planes.", Description(Popup()));
			Tap(nameof(ChallengePauseCancelButton));
			Assert.Equal("land_15", canceled);
			Assert.False(model.IsChallengeActive);
			Assert.Single(Shown<ChallengesWindow>());
			Assert.False(model.IsCompleted("land_15"));
		}

		[Fact]
		public void FailMessageFromTheApiIsShownAndTheGameEndItCausesFailsNothingMore()
		{
			int failed = 0;
			Get<OnChallengeFailedSignal>().AddListener(id => failed++);

			Get<ChallengeStartSignal>().Dispatch("land_30");
			// A fail message given to the gameplay API becomes the popup description in place of
			// the default Fail! text.
			HApi.Gameplay.FailChallenge("Two planes crashed");
			EngineLoop.Step();

			Assert.Equal(1, failed);
			Assert.Equal("Two planes crashed", Description(Popup()));
			// The game end that follows a failure must not fail the challenge again, so the failed
			// count stays at 1.
			Get<GameEndSignal>().Dispatch();
			Assert.Equal(1, failed);
		}
	}
}
