using System;
using System.Linq;
using System.Collections.Generic;
using CalsaLio.Auth;
using CalsaLio.Config;
using CalsaLio.Database;
using CalsaLio.Firebase;
using CalsaLio.Leaderboards;
using CalsaLio.Profile;
using CalsaLio.Profile.Avatars;
using CalsaLio.Score;
using CalsaLio.Profile.Nicknames;
using CalsaLio.Strange;
using CalsaLio.Windows.Commands;
using CalsaLio.Windows.Factory;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Planes.Tests
{
	/// <summary>Job 24: the own entry kept in the database and the window's list, as the Core and Window contexts bind them.</summary>
	public class LeaderboardsTests : TestPrefs, IDisposable
	{
		private class LeaderboardsContext : FeatureTestContext
		{
			public LeaderboardsContext(MonoBehaviour view) : base(view) { }

			protected override void MapFeature()
			{
				// Bound by the auth and profile bindings in the program.
				injectionBinder.Bind<OnAuthenticateSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<NicknameChangedSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<AvatarChangedSignal>().ToSingleton().CrossContext();
				injectionBinder.Bind<AvatarsFactory>().ToValue(Object.FindObjectOfType<AvatarsFactory>()).CrossContext();
				injectionBinder.Bind<IProfileModel>().To<ProfileModel>().ToSingleton().CrossContext();
				commandBinder.Bind<HMapContextBindingsSignal>()
					.To<BindConfigCommand>()
					.To<BindCoreLeaderboardsCommand>()
					.To<BindScoreCommand>()
					.To<BindLeaderboardsWindowCommand>()
					.InSequence();
				commandBinder.Bind<HPostContextBindingsSignal>()
					.To<InitWindowModelCommand>()
					.To<InitConfigCommand>()
					.To<CreateFirebaseAppCommand>()
					.InSequence();
			}
		}

		private class LeaderboardsContextView : HContextView<LeaderboardsContext> { }

		private GameObject root;
		private readonly HContext context;

		public LeaderboardsTests()
		{
			Host.SocialPrefabs.Register();
			context = FeatureScaffold.Start<LeaderboardsContextView>(out root, r =>
				FeatureScaffold.Set(FeatureScaffold.Make<AvatarsFactory>("AvatarsFactory", r.transform), "avatars",
					new[] { new Sprite(), new Sprite(), new Sprite() }));
			DB.Root.Child("Leaderboards").SetValueAsync(null);
		}

		public new void Dispose()
		{
			DB.Root.Child("Leaderboards").SetValueAsync(null);
			FeatureScaffold.Stop(context, root);
			base.Dispose();
		}

		private static object Get(object target, string field) =>
			target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(target);

		private T Get<T>() => FeatureScaffold.Get<T>(context);

		private static void Seed(string uid, string nickname, long score, long avatar)
		{
			DB.Leaderboard.Score(uid).SetValueAsync(score);
			DB.Leaderboard.Nickname(uid).SetValueAsync(nickname);
			DB.Leaderboard.Avatar(uid).SetValueAsync(avatar);
		}

		private static string Field(LeaderboardNodeView row, string name) => row.GetComponentsInChildren<Text>().Single(t => t.name == name).text;

		[Fact]
		public void WindowListsTopPlayersBestFirstWithPlaceTrophyAndOwnRow()
		{
			var model = Get<ILeaderboardModel>();
			Assert.Empty(model.LeaderboardData);
			Seed("u1", "Ann", 40, 1);
			Seed("u2", "Bob", 120, 2);
			Seed("me", "Me", 75, 0);

			Get<OnAuthenticateSignal>().Dispatch(new AuthData(null, "me", "anonymous"));
			EngineLoop.Step();
			Assert.Equal(new[] { "Bob", "Me", "Ann" }, model.LeaderboardData.Select(d => d.Nickname));
			Assert.Equal(new[] { false, true, false }, model.LeaderboardData.Select(d => d.IsMyNode));

			Get<WindowFactory>().CreateWindow<LeaderboardWindow>().Show();
			EngineLoop.Run(0.5f);
			LeaderboardNodeView[] rows = FeatureScaffold.Shown<LeaderboardWindow>().Single().GetComponentsInChildren<LeaderboardNodeView>();
			Assert.Equal(new[] { "1st", "2nd", "3rd" }, rows.Select(r => Field(r, "Place")));
			Assert.Equal(new[] { "Bob", "Me", "Ann" }, rows.Select(r => Field(r, "Nickname")));
			Assert.Equal(new[] { "120", "75", "40" }, rows.Select(r => Field(r, "Score")));
			Assert.Equal(new[] { true, false, false }, rows.Select(r => ((GameObject)Get(r, "trophy")).activeSelf));
			Assert.Equal(new[] { false, true, false }, rows.Select(r => ((GameObject)Get(r, "currentPlayerSign")).activeSelf));

			Get<IProfileModel>().Nickname = "Ace";
			Get<IProfileModel>().Avatar = 2;
			EngineLoop.Run(0.5f);
			Assert.Equal("Ace", Field(rows[1], "Nickname"));
			Assert.Equal(2L, model.LeaderboardData[1].Avatar);
			Get<IScoreModel>().CurrentScore = 130;
			Get<UpdateBestScoreSignal>().Dispatch();
			EngineLoop.Run(0.5f);
			Assert.Equal("Ace", Field(rows[0], "Nickname"));
			Assert.Equal("130", Field(rows[0], "Score"));
			Assert.Equal(2L, model.LeaderboardData[0].Avatar);
			Assert.True(model.LeaderboardData[0].IsMyNode);
		}

		[Fact]
		public void ProfileChangesBeforeSignInWriteNothingUntilTheUidIsKnown()
		{
			Get<IProfileModel>().Nickname = "Early";
			Get<IProfileModel>().Avatar = 1;
			EngineLoop.Run(0.5f);
			Assert.Empty(Get<ILeaderboardModel>().LeaderboardData);

			Get<OnAuthenticateSignal>().Dispatch(new AuthData(null, "me", "anonymous"));
			Get<IScoreModel>().CurrentScore = 10;
			Get<UpdateBestScoreSignal>().Dispatch();
			EngineLoop.Run(0.5f);
			LeaderboardNodeData mine = Get<ILeaderboardModel>().LeaderboardData.Single();
			Assert.Equal("Early", mine.Nickname);
			Assert.Equal(10L, mine.Score);
		}

		[Fact]
		public void ListShrinksWhenTheDatabaseHoldsFewerPlayers()
		{
			Seed("u1", "Ann", 40, 1);
			Seed("u2", "Bob", 120, 2);
			Seed("u3", "Cid", 90, 0);
			Get<OnAuthenticateSignal>().Dispatch(new AuthData(null, "me", "anonymous"));
			Get<WindowFactory>().CreateWindow<LeaderboardWindow>().Show();
			EngineLoop.Run(0.5f);
			LeaderboardListView list = FeatureScaffold.Shown<LeaderboardListView>().Single();
			Assert.Equal(3, list.transform.childCount);

			DB.Root.Child("Leaderboards").SetValueAsync(null);
			Seed("u2", "Bob", 120, 2);
			Get<NicknameChangedSignal>().Dispatch("Me");
			EngineLoop.Run(0.5f);
			Assert.Equal(new[] { "Bob", "Me" }, Get<ILeaderboardModel>().LeaderboardData.Select(d => d.Nickname));
			Assert.Equal(2, list.transform.childCount);
		}
	}
}
