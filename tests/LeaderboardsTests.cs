/*
 * Tests the leaderboard against the database. Each test seeds entries under player uids, restarts
 * the program so the Core context reads them, then checks the model's sorted list and the rows the
 * leaderboard window draws. The window is reached through host taps and typing. The database is
 * reset in the constructor and again in Dispose, so entries never carry into the next test.
 */
using System;
using System.Linq;
using CalsaLio.Auth;
using CalsaLio.Core;
using CalsaLio.Database;
using CalsaLio.Firebase;
using CalsaLio.Leaderboards;
using CalsaLio.Profile;
using CalsaLio.Score;
using CalsaLio.Strange;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Planes.Tests
{
	/// <summary>Job 24: the own entry kept in the database and the leaderboard window's list, in the running program.</summary>
	public class LeaderboardsTests : TestPrefs, IDisposable
	{
		private readonly Host.Commands input = new Host.Commands(System.IO.TextWriter.Null);

		public LeaderboardsTests()
		{
			// The database stand-in outlives the world: each test starts on an empty one.
			HFirebaseDatabase.Reset();
			Host.Program.Boot();
		}

		/// <summary>
		/// Listing IDisposable again on this class maps the interface to this new method. xUnit's
		/// disposal therefore resets the database and then runs the base cleanup.
		/// </summary>
		public new void Dispose()
		{
			HFirebaseDatabase.Reset();
			base.Dispose();
		}

		private static T Get<T>() => HContext.GetContext<CoreContext>().injectionBinder.GetInstance<T>();

		/// <summary>Starts the program again on the same prefs, user and database.</summary>
		private static void Restart()
		{
			// Resetting the loop before a second Boot makes the program read the seeded entries at
			// start, while the prefs, user and database are kept.
			EngineLoop.Reset();
			Host.Program.Boot();
		}

		private static void Seed(string uid, string nickname, long score, long avatar)
		{
			// Each player is three child values under its uid: score, nickname and avatar.
			DB.Leaderboard.Score(uid).SetValueAsync(score);
			DB.Leaderboard.Nickname(uid).SetValueAsync(nickname);
			DB.Leaderboard.Avatar(uid).SetValueAsync(avatar);
		}

		/// <summary>
		/// Single throws unless the row has exactly one Text with that name.
		/// </summary>
		private static string Field(LeaderboardNodeView row, string name) => row.GetComponentsInChildren<Text>().Single(t => t.name == name).text;

		private static bool Shown(LeaderboardNodeView row, string name) => row.transform.Find(name).gameObject.activeSelf;

		[Fact]
		public void WindowListsTopPlayersBestFirstWithPlaceTrophyAndOwnRow()
		{
			Seed("u1", "Ann", 40, 1);
			Seed("u2", "Bob", 120, 2);
			Seed(Get<IAuthService>().UserID, "Me", 75, 0);
			Restart();
			var model = Get<ILeaderboardModel>();
			// Entries are sorted by score, highest first: Bob 120, Me 75, Ann 40. Only the
			// signed-in uid is flagged as the player's own.
			Assert.Equal(new[] { "Bob", "Me", "Ann" }, model.LeaderboardData.Select(d => d.Nickname));
			Assert.Equal(new[] { false, true, false }, model.LeaderboardData.Select(d => d.IsMyNode));

			input.Tap("LeaderboardButton");
			EngineLoop.Run(0.5f);
			LeaderboardNodeView[] rows = Object.FindObjectOfType<LeaderboardWindow>().GetComponentsInChildren<LeaderboardNodeView>();
			Assert.Equal(new[] { "1st", "2nd", "3rd" }, rows.Select(r => Field(r, "Place")));
			Assert.Equal(new[] { "Bob", "Me", "Ann" }, rows.Select(r => Field(r, "Nickname")));
			Assert.Equal(new[] { "120", "75", "40" }, rows.Select(r => Field(r, "Score")));
			Assert.Equal(new[] { true, false, false }, rows.Select(r => Shown(r, "Trophy")));
			Assert.Equal(new[] { false, true, false }, rows.Select(r => Shown(r, "You")));

			input.Type("Nickname", "Ace");
			input.Tap("AvatarsWindowButton");
			EngineLoop.Run(0.5f);
			input.Tap("Avatar2");
			EngineLoop.Run(0.5f);
			// rows is the array captured before the edits, so these checks show the same row views
			// are rebound in place.
			Assert.Equal("Ace", Field(rows[1], "Nickname"));
			Assert.Equal(2L, model.LeaderboardData[1].Avatar);
			Get<IScoreModel>().CurrentScore = 130;
			Get<UpdateBestScoreSignal>().Dispatch();
			EngineLoop.Run(0.5f);
			// Once 130 beats Bob's 120, the player's own entry is drawn in row 0.
			Assert.Equal("Ace", Field(rows[0], "Nickname"));
			Assert.Equal("130", Field(rows[0], "Score"));
			Assert.Equal(2L, model.LeaderboardData[0].Avatar);
			Assert.True(model.LeaderboardData[0].IsMyNode);
		}

		[Fact]
		public void ProfileSetBeforeSignInWritesNothingUntilTheUidIsKnown()
		{
			// The start gives a new player a nickname and avatar before it signs in.
			Assert.Empty(Get<ILeaderboardModel>().LeaderboardData);

			Get<IScoreModel>().CurrentScore = 10;
			Get<UpdateBestScoreSignal>().Dispatch();
			EngineLoop.Run(0.5f);
			// Once the best score is written, exactly one entry exists, carrying the nickname the
			// profile got at start.
			LeaderboardNodeData mine = Get<ILeaderboardModel>().LeaderboardData.Single();
			Assert.Equal(Get<IProfileModel>().Nickname, mine.Nickname);
			Assert.Equal(10L, mine.Score);
		}

		[Fact]
		public void ListShrinksWhenTheDatabaseHoldsFewerPlayers()
		{
			Seed("u1", "Ann", 40, 1);
			Seed("u2", "Bob", 120, 2);
			Seed("u3", "Cid", 90, 0);
			Restart();
			input.Tap("LeaderboardButton");
			EngineLoop.Run(0.5f);
			LeaderboardListView list = Object.FindObjectOfType<LeaderboardListView>();
			Assert.Equal(3, list.transform.childCount);

			// Setting the Leaderboards node to null clears every entry and only Bob is seeded
			// back. Typing a nickname then writes the player's own entry and refreshes the list.
			DB.Root.Child("Leaderboards").SetValueAsync(null);
			Seed("u2", "Bob", 120, 2);
			input.Type("Nickname", "Me");
			EngineLoop.Run(0.5f);
			Assert.Equal(new[] { "Bob", "Me" }, Get<ILeaderboardModel>().LeaderboardData.Select(d => d.Nickname));
			// The list view drops its surplus row: three children become two.
			Assert.Equal(2, list.transform.childCount);
		}
	}
}
