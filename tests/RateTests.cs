/*
 * Drives the running program through game ends and checks when the rate prompt appears, what its
 * buttons do and what the feedback window sends, reading the results from console output captured
 * by the test.
 */
using System;
using System.IO;
using System.Linq;
using CalsaLio.Core.Signals;
using CalsaLio.Feedback.API;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.GameplayUI.Rater.Implementation;
using CalsaLio.Score;
using UnityEngine;
using Xunit;

namespace Planes.Tests
{
	/// <summary>Job 25: the rate prompt on its schedule at game end, its buttons and the feedback mail, in the running program.</summary>
	public class RateTests : ProgramTests, IDisposable
	{
		private readonly StringWriter log = new StringWriter();
		private readonly TextWriter console = Console.Out;

		public RateTests()
		{
			// Console output goes into this writer so asserts can search the logged analytics
			// events and URL opens; Dispose puts the original writer back.
			Console.SetOut(log);
		}

		public new void Dispose()
		{
			Console.SetOut(console);
			base.Dispose();
		}

		private static void Dispatch(int score)
		{
			// Sets the score before the end signal so the game-end handling reads this score; half
			// a second of engine time lets any prompt open.
			Get<IScoreModel>().CurrentScore = score;
			Get<GameEndSignal>().Dispatch();
			EngineLoop.Run(0.5f);
		}

		/// <summary>Ends a game; the Core context counts it before the Window context's prompt, which is put off with Later.</summary>
		private bool EndGame(int score = 0)
		{
			Dispatch(score);
			bool shown = Shown<RateWindow>().Any();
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
			// The first three game ends show no prompt and the fourth does; after Later, the next
			// ten ends show nothing and the one after that shows it again.
			Assert.Equal(new[] { false, false, false, true }, Enumerable.Range(0, 4).Select(_ => EndGame()));
			Assert.Empty(Shown<RateWindow>());
			Assert.Contains("Sending analytics event", log.ToString());
			Assert.Contains("later", log.ToString());

			Assert.Equal(Enumerable.Repeat(false, 10), Enumerable.Range(0, 10).Select(_ => EndGame()));
			Dispatch(0);
			Assert.Single(Shown<RateWindow>());

			input.Tap("ThumbsUp");
			EngineLoop.Run(1f);
			Assert.True(Get<IRaterModel>().IsRated);
			Assert.Contains("[Application] OpenURL https://play.google.com/store/apps/details?id=" + Application.identifier, log.ToString());
			Assert.Contains("thumbsup", log.ToString());
			Assert.Empty(Shown<RateWindow>());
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
			// After the ten quiet ends the prompt is due again, yet a score of 74 keeps it hidden
			// and 75 on the next end shows it.
			Assert.False(EndGame(74));
			Assert.True(EndGame(75));

			for (int i = 0; i < 10; i++) Assert.False(EndGame(100));
			Dispatch(100);
			input.Tap("ThumbsDown");
			EngineLoop.Run(1f);
			Assert.True(Get<IRaterModel>().IsRated);
			Assert.Empty(Shown<RateWindow>());
			Assert.Single(Shown<FeedbackWindow>());

			input.Tap("SendFeedback");
			EngineLoop.Run(1f);
			Assert.Contains("[Application] OpenURL mailto:feedback@studio.example?subject=Feedback%20to%20", log.ToString());
			Assert.Contains("thumbsdown_window", log.ToString());
			Assert.Empty(Shown<FeedbackWindow>());
		}
	}
}
