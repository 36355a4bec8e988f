/*
 * Checks analytics in the booted program by capturing console output while an action runs, then
 * searching that text for the lines each analytics backend writes. Events come from the event
 * factory directly, or from game, ad, purchase, score and pause signals raised by taps and
 * dispatches. Console.Out is swapped only while the captured action runs, so backend output
 * written outside it is not seen by the assertions.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using CalsaLio.Ads.API.Models;
using CalsaLio.Analytics;
using CalsaLio.API;
using CalsaLio.Core.Signals;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Purchases.Implementation.Signals.IOS;
using CalsaLio.Score;
using CalsaLio.Utils;
using UnityEngine;
using Xunit;

namespace Planes.Tests
{
	/// <summary>Analytics of the booted program: events go through MainAnalyticsService to the backends that AnalyticsConfig names, each of which logs what it sends.</summary>
	public class AnalyticsTests : ProgramTests
	{
		/// <summary>
		/// Runs the action with Console.Out redirected to a fresh StringWriter and returns
		/// everything written to it. The finally block puts the previous writer back even when the
		/// action throws, so a failing test does not silence console output for later tests.
		/// </summary>
		private static string Logged(Action action)
		{
			TextWriter console = Console.Out;
			var log = new StringWriter();
			Console.SetOut(log);
			try
			{
				action();
			}
			finally
			{
				Console.SetOut(console);
			}
			return log.ToString();
		}

		[Fact]
		public void FactoryEventReachesEveryConfiguredServiceWithItsFields()
		{
			var analytics = Get<IAnalyticsService>();
			var factory = Get<AnalyticsEventFactory>();

			// The builder chain sets three string fields and a value on one event before LogEvent
			// sends it. Each backend then formats those same fields in its own way, as the three
			// expected lines show.
			string log = Logged(() => analytics.LogEvent(factory.CreateEvent("test_event").ST1("menu").ST2("options").ST3("pause").Value(7)));

			string fields = "test_event {st1: menu, st2: options, st3: pause, value: 7}";
			// The HBI line carries the analytics user id, so the expected text reads it from
			// IAnalyticsUserID at run time.
			Assert.Contains("[HBI] stand-in-key " + Get<IAnalyticsUserID>().UserId + ": " + fields, log);
			Assert.Contains("[AppsFlyer] stand-in-key : " + fields, log);
			Assert.Contains("[FirebaseAnalytics] test_event st1=menu, st2=options, st3=pause, value=7", log);
		}

		[Fact]
		public void GameAndAdSignalsLogTheirEvents()
		{
			string log = Logged(() =>
			{
				Tap("StartGameButton");
				Tap("PauseButton");
				Tap("ResumeButton");
				// LoseGame followed by one second of engine time lets the continue offer appear
				// before the next tap. The first loss is continued, which produces the asserted
				// rewarded video events. The second loss is skipped.
				HApi.Gameplay.LoseGame();
				EngineLoop.Run(1f);
				Tap("ContinueButton");
				HApi.Gameplay.LoseGame();
				EngineLoop.Run(1f);
				Tap("SkipContinueButton");
			});

			Assert.Contains("[FirebaseAnalytics] game_paused st1=gameplay", log);
			Assert.Contains("[FirebaseAnalytics] game_resumed st1=gameplay", log);
			Assert.Contains("[FirebaseAnalytics] AdImpression ad_type=rewarded_video", log);
			Assert.Contains("[FirebaseAnalytics] video_started st1=monetization, st2=Continue", log);
			Assert.Contains("[FirebaseAnalytics] video_finished st1=monetization, st2=Continue", log);
			Assert.Contains("[FirebaseAnalytics] continue_button_shown st1=gameplay, st2=continue", log);
			Assert.Contains("[FirebaseAnalytics] no_thanks_button_shown st1=gameplay, st2=continue", log);
			Assert.Contains("[FirebaseAnalytics] game_continued st1=gameplay", log);
			Assert.Contains("[FirebaseAnalytics] continue_time_end st1=gameplay, st2=continue", log);
		}

		[Fact]
		public void RestartAndCurrencyBonusClicksLogTheValuesTheirButtonsShowed()
		{
			string log = Logged(() =>
			{
				Tap("StartGameButton");
				HApi.Gameplay.SetCurrentScore(7);
				Tap("PauseButton");
				Tap("RestartButton");
				// Five game ends after the restart give the currency bonus button an amount to
				// show, and the reward_clicked line reports that amount as 25.
				for (var i = 0; i < 5; i++)
				{
					Get<GameEndSignal>().Dispatch();
				}
				Tap("CurrencyBonusButton");
			});

			// game_exited carries the score of 7 that was set before the restart, so the exit
			// event reports the score at the moment the game was left.
			Assert.Contains("[FirebaseAnalytics] game_exited st1=gameplay, value=7", log);
			Assert.Contains("[FirebaseAnalytics] reward_clicked st1=gameplay, st2=result, value=25", log);
		}

		[Fact]
		public void HighScoreMilestonesAreLoggedOncePerDevice()
		{
			// A best score of 120 crosses the 10 and 100 milestones but not 150. Raising it to 160
			// logs only the newly crossed 150, so milestones already logged are not sent again.
			string first = Logged(() => Get<OnBestScoreChangeSignal>().Dispatch(120));
			string again = Logged(() => Get<OnBestScoreChangeSignal>().Dispatch(160));

			Assert.Contains("[FirebaseAnalytics] hscore_10 st1=gameplay", first);
			Assert.Contains("[FirebaseAnalytics] hscore_100 st1=gameplay", first);
			Assert.DoesNotContain("hscore_150", first);
			Assert.Contains("[FirebaseAnalytics] hscore_150 st1=gameplay", again);
			Assert.DoesNotContain("hscore_100", again);
		}

		[Fact]
		public void RestoredRemoveAdsTurnsAdsOffAndBothStoresLogTheShopIdAndPrice()
		{
			var product = new ProductInfo();
			// FromJsonOverwrite fills only the named fields, giving a product with idType 1 and a
			// price of 199 cents. The logged lines report that type as RemoveAds and the price as
			// value=199.
			JsonUtility.FromJsonOverwrite("{\"idType\": 1, \"gpPriceCents\": 199}", product);

			string log = Logged(() =>
			{
				// The same product is restored through both the Google Play and iOS signals. Each
				// store logs its own event with different st fields, and the ads_status line
				// records ads being switched off.
				Get<OnGPPurchaseRestoreSignal>().Dispatch(product);
				Get<OnIOSRestoreCompleteSignal>().Dispatch(product);
			});

			Assert.Contains("[FirebaseAnalytics] restore_gp_iap_completed st1=menu, st3=RemoveAds, value=199", log);
			Assert.Contains("[FirebaseAnalytics] restore_ios_iap_completed st1=menu, st2=options, st3=RemoveAds, value=199", log);
			Assert.Contains("[FirebaseAnalytics] ads_status st1=monetization, ads_status=False", log);
			Assert.False(Get<IAdsEnabledModel>().AreAdsEnabled);
		}

		[Fact]
		public void AnalyticsUserIdIsKeptUntilDataIsCleared()
		{
			Get<IAnalyticsService>().LogEvent(AnalyticsEvent.Create("first"));
			string id = Get<IAnalyticsUserID>().UserId;

			// Two reads give the same id. ClearData, reached through the service's IClearData
			// interface, makes the next read return a different one.
			Assert.Equal(id, Get<IAnalyticsUserID>().UserId);
			((IClearData)Get<IAnalyticsService>()).ClearData();
			Assert.NotEqual(id, Get<IAnalyticsUserID>().UserId);
		}

		[Fact]
		public void AfterClearDataABannerAndAPauseAreLoggedOnce()
		{
			// ClearData from the ProgramTests base runs before capture starts, so only the banner
			// and the pause cycle reach the log.
			ClearData();

			string log = Logged(() =>
			{
				Tap("Create Banner");
				// OnApplicationPause is sent by name, true then false, to simulate the app losing
				// and regaining focus.
				PauseManager.Instance.SendMessage("OnApplicationPause", true);
				PauseManager.Instance.SendMessage("OnApplicationPause", false);
			});

			// Assert.Single on the regex matches checks the count, not just presence: after the
			// data was cleared, each event must appear exactly once.
			Assert.Single(Regex.Matches(log, @"\[FirebaseAnalytics\] ad_displayed st1=monetization, st2=banner"));
			Assert.Single(Regex.Matches(log, @"\[FirebaseAnalytics\] focus_lost"));
			Assert.Single(Regex.Matches(log, @"\[FirebaseAnalytics\] resume"));
		}
	}
}
