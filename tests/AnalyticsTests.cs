using System;
using System.IO;
using CalsaLio.Ads.API.Models;
using CalsaLio.Analytics;
using CalsaLio.API;
using CalsaLio.Purchases.API;
using CalsaLio.Purchases.Implementation;
using CalsaLio.Purchases.Implementation.Signals;
using CalsaLio.Score;
using UnityEngine;
using Xunit;

namespace Planes.Tests
{
	/// <summary>Analytics of the booted program: events go through MainAnalyticsService to the backends that AnalyticsConfig names, each of which logs what it sends.</summary>
	public class AnalyticsTests : ProgramTests
	{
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

			string log = Logged(() => analytics.LogEvent(factory.CreateEvent("test_event").ST1("menu").ST2("options").ST3("pause").Value(7)));

			string fields = "test_event {st1: menu, st2: options, st3: pause, value: 7}";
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
				HApi.Gameplay.LoseGame();
				EngineLoop.Run(1f);
				Tap("ContinueButton");
			});

			Assert.Contains("[FirebaseAnalytics] game_paused st1=gameplay", log);
			Assert.Contains("[FirebaseAnalytics] game_resumed st1=gameplay", log);
			Assert.Contains("[FirebaseAnalytics] AdImpression ad_type=rewarded_video", log);
			Assert.Contains("[FirebaseAnalytics] video_started st1=monetization, st2=Continue", log);
			Assert.Contains("[FirebaseAnalytics] video_finished st1=monetization, st2=Continue", log);
		}

		[Fact]
		public void HighScoreMilestonesAreLoggedOncePerDevice()
		{
			string first = Logged(() => Get<OnBestScoreChangeSignal>().Dispatch(120));
			string again = Logged(() => Get<OnBestScoreChangeSignal>().Dispatch(160));

			Assert.Contains("[FirebaseAnalytics] hscore_10 st1=gameplay", first);
			Assert.Contains("[FirebaseAnalytics] hscore_100 st1=gameplay", first);
			Assert.DoesNotContain("hscore_150", first);
			Assert.Contains("[FirebaseAnalytics] hscore_150 st1=gameplay", again);
			Assert.DoesNotContain("hscore_100", again);
		}

		[Fact]
		public void RestoredRemoveAdsTurnsAdsOffAndLogsTheShopIdAsSt3()
		{
			var product = new ProductInfo { idType = ProductIdType.RemoveAds };

			string log = Logged(() => Get<OnGPPurchaseRestoreSignal>().Dispatch(product));

			Assert.Contains("[FirebaseAnalytics] restore_gp_iap_completed st1=menu, st3=RemoveAds", log);
			Assert.Contains("[FirebaseAnalytics] ads_status st1=monetization, ads_status=False", log);
			Assert.False(Get<IAdsEnabledModel>().AreAdsEnabled);
		}

		[Fact]
		public void AnalyticsUserIdIsKeptUntilDataIsCleared()
		{
			Get<IAnalyticsService>().LogEvent(AnalyticsEvent.Create("first"));
			string id = Get<IAnalyticsUserID>().UserId;

			Assert.Equal(id, Get<IAnalyticsUserID>().UserId);
			((IClearData)Get<IAnalyticsService>()).ClearData();
			Assert.NotEqual(id, Get<IAnalyticsUserID>().UserId);
		}
	}
}
