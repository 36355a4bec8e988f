using System;
using System.IO;
using System.Linq;
using CalsaLio.Analytics;
using CalsaLio.Analytics.Services;
using CalsaLio.AsyncLoader.Commands;
using CalsaLio.Audio.Commands;
using CalsaLio.Config;
using CalsaLio.Core.Signals;
using CalsaLio.Feedback.API;
using CalsaLio.Feedback.ContextBinding;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.GameplayUI.Rater.Implementation;
using CalsaLio.Rate.ContextBinding;
using CalsaLio.Score;
using CalsaLio.Statistics.API;
using CalsaLio.Statistics.Commands;
using CalsaLio.Strange;
using CalsaLio.Windows.Commands;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Planes.Tests
{
	/// <summary>Job 25: the rate prompt on its schedule at game end, its buttons and the feedback mail, as the Window context binds them.</summary>
	public class RateTests : TestPrefs, IDisposable
	{
		private class RateContext : FeatureTestContext
		{
			public RateContext(MonoBehaviour view) : base(view) { }

			protected override void MapFeature()
			{
				// As BindCoreAnalyticsCommand binds them.
				injectionBinder.Bind<IAnalyticsService>().To<MainAnalyticsService>().ToSingleton().CrossContext();
				injectionBinder.Bind<AnalyticsEventFactory>().ToSingleton().CrossContext();
				commandBinder.Bind<HMapContextBindingsSignal>()
					.To<BindAudioCommand>()
					.To<BindConfigCommand>()
					.To<BindStatisticsCommand>()
					.To<BindScoreCommand>()
					.To<BindAsyncLoaderCommand>()
					.To<BindRaterWindowCommand>()
					.To<BindFeedbackWindowCommand>()
					.InSequence();
				commandBinder.Bind<HPostContextBindingsSignal>()
					.To<InitWindowModelCommand>()
					.To<InitConfigCommand>()
					.InSequence();
			}
		}

		private class RateContextView : HContextView<RateContext> { }

		private GameObject root;
		private readonly HContext context;
		private readonly Host.Commands input = new Host.Commands(TextWriter.Null);
		private readonly StringWriter log = new StringWriter();
		private readonly TextWriter console = Console.Out;

		public RateTests()
		{
			Host.SocialPrefabs.Register();
			context = FeatureScaffold.Start<RateContextView>(out root);
			Console.SetOut(log);
		}

		public new void Dispose()
		{
			Console.SetOut(console);
			FeatureScaffold.Stop(context, root);
			base.Dispose();
		}

		private T Get<T>() => FeatureScaffold.Get<T>(context);

		/// <summary>Ends a game as the program does: the Core context counts it before the Window context's prompt.</summary>
		private bool EndGame(int score = 0)
		{
			Get<IScoreModel>().CurrentScore = score;
			Get<IScoreModel>().TryUpdateBestScore();
			Get<ILifetimeStatistics>().GamesPlayed++;
			Get<GameEndSignal>().Dispatch();
			EngineLoop.Run(0.5f);
			bool shown = FeatureScaffold.Shown<RateWindow>().Any();
			if (shown)
			{
				input.Tap("Later");
				EngineLoop.Run(1f);
			}
			return shown;
		}

		[Fact]
		public void PromptFollowsItsScheduleAndVotesOpenTheStoreOrTheFeedbackMail()
		{
			Assert.Equal(new[] { false, false, false, true }, Enumerable.Range(0, 4).Select(_ => EndGame()));
			Assert.Empty(FeatureScaffold.Shown<RateWindow>());
			Assert.Contains("Sending analytics event", log.ToString());
			Assert.Contains("later", log.ToString());

			Assert.Equal(Enumerable.Repeat(false, 10), Enumerable.Range(0, 10).Select(_ => EndGame()));
			Get<ILifetimeStatistics>().GamesPlayed++;
			Get<GameEndSignal>().Dispatch();
			EngineLoop.Run(0.5f);
			Assert.Single(FeatureScaffold.Shown<RateWindow>());

			input.Tap("ThumbsUp");
			EngineLoop.Run(1f);
			Assert.True(Get<IRaterModel>().IsRated);
			Assert.Contains("[Application] OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier, log.ToString());
			Assert.Contains("thumbsup", log.ToString());
			Assert.Empty(FeatureScaffold.Shown<RateWindow>());
			Assert.False(EndGame());
		}

		[Fact]
		public void LaterPromptsNeedAGoodScoreAndThumbsDownOpensTheFeedbackMail()
		{
			EndGame(100);
			EndGame(100);
			EndGame(100);
			Assert.True(EndGame(100));
			for (int i = 0; i < 10; i++) EndGame(100);
			Assert.False(EndGame(74));
			Assert.True(EndGame(75));

			for (int i = 0; i < 10; i++) Assert.False(EndGame(100));
			Get<ILifetimeStatistics>().GamesPlayed++;
			Get<GameEndSignal>().Dispatch();
			EngineLoop.Run(0.5f);
			input.Tap("ThumbsDown");
			EngineLoop.Run(1f);
			Assert.True(Get<IRaterModel>().IsRated);
			Assert.Empty(FeatureScaffold.Shown<RateWindow>());
			Assert.Single(FeatureScaffold.Shown<FeedbackWindow>());

			input.Tap("SendFeedback");
			EngineLoop.Run(1f);
			Assert.Contains("[Application] OpenURL mailto:feedback@studio.example?subject=Feedback%20to%20", log.ToString());
			Assert.Contains("thumbsdown_window", log.ToString());
			Assert.Empty(FeatureScaffold.Shown<FeedbackWindow>());
		}
	}
}
