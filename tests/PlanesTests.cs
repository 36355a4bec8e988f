/*
 * Plays the planes game through its Gameplay scene, and checks the rules and demo tools it relies
 * on. PlanesTests boots the program, loads Gameplay additively with a chosen save, then drives it
 * with button taps, touch drags turned into screen points, and stepped frames. It checks aircraft,
 * landings, score, coins and level flow. PlanesRulesTests calls asset and utility classes directly
 * and loads the Vectrosity demo scenes with fed mouse input. The frame budgets in the loops use 60
 * steps per second, so 960 steps match the 16 s named beside them.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using CalsaLio.API;
using CalsaLio.Core.Signals;
using CalsaLio.Core;
using CalsaLio.Loader;
using CalsaLio.Strange;
using Planes.CoreModules;
using Planes.Game.Aircrafts;
using Planes.Game.Landing;
using Planes.Game.Score;
using Planes.Game.SoftCurrency;
using Planes.Game;
using Planes.GameInput;
using Planes.Levels;
using Planes.Save;
using Planes.Sound;
using Planes.Trajectory;
using Planes.Utilities.ScreenBounds;
using UnityEngine.SceneManagement;
using UnityEngine;
using Vectrosity;
using Vectrosity.Demos.Scripts.Curve;
using Xunit;

namespace Planes.Tests
{
	/// <summary>The game's jobs played through its Gameplay scene, frames and touches.</summary>
	public class PlanesTests : TestPrefs
	{
		public PlanesTests()
		{
			Host.Program.Boot();
			Host.PlanesScene.Register();
		}

		/// <summary>
		/// Resolves from CoreContext's binder; despite the name it is used here only for signals.
		/// </summary>
		private static T Signal<T>() => HContext.GetContext<CoreContext>().injectionBinder.GetInstance<T>();

		private static void StartGameplay(int levelIndex = 0, bool tutorialDone = false)
		{
			// The save is set before the scene loads so Gameplay starts on this level and tutorial
			// state. The lost-in-a-row counter is static and is cleared by hand.
			HApi.Gameplay.SetCustomSave(new PlanesSave { CurrentLevelIndex = levelIndex, IsTutorialCompleted = tutorialDone, IsFirstGameStart = false });
			GameMaster.GamesLostInrow = 0;
			if (SceneManager.GetSceneByName(SceneName.GAMEPLAY).isLoaded)
			{
				// An earlier Gameplay is unloaded and stepped once before the additive load, so
				// two copies never exist together.
				SceneManager.UnloadSceneAsync(SceneName.GAMEPLAY);
				EngineLoop.Step();
			}
			SceneManager.LoadScene(SceneName.GAMEPLAY, LoadSceneMode.Additive);
			EngineLoop.Run(0.5f);
			// The score is reset after the 0.5 s settle, so each test starts counting from zero.
			Core.Score.Reset();
		}

		private static void FailLevel() => Signal<GameEndSignal>().Dispatch();

		private static void ContinueGame() => Signal<GameContinueSignal>().Dispatch();

		private static int SoftCurrency => HApi.Economy.GetSoftCurrency();

		private static void Tap(string name)
		{
			// Invokes onClick on the first button with that name, skipping pointer handling, then
			// steps one frame.
			Object.FindObjectsOfType<UnityEngine.UI.Button>().First(b => b.name == name).onClick.Invoke();
			EngineLoop.Step();
		}

		private static Vector2 ToScreen(Vector3 world) => Camera.main.WorldToScreenPoint(world);

		/// <summary>One touch through the world points, a point a frame, as the host's drag command.</summary>
		private static void Drag(params Vector3[] points) => new Host.Commands(TextWriter.Null).Drag(points.Select(ToScreen).ToArray());

		/// <summary>Points from the aircraft to the target, a tenth of a unit apart.</summary>
		private static Vector3[] Line(Vector3 from, Vector3 to)
		{
			// Worked example: 1 unit gives n = 10 and 11 points, both ends included.
			int n = Mathf.CeilToInt(Vector3.Distance(from, to) / 0.1f);
			return Enumerable.Range(0, n + 1).Select(i => Vector3.Lerp(from, to, (float)i / n)).ToArray();
		}

		private static LandingStrip Strip(LandStripType type) => Object.FindObjectsOfType<LandingStrip>().First(s => s.Type == type);

		private static void DragTo(Aircraft aircraft, Vector3 target) => Drag(Line(aircraft.transform.position, target));

		private static void LandTutorial()
		{
			var strip = Strip(LandStripType.PlaneBig).transform.position;
			// ToArray snapshots the list, because landings remove aircraft from AircraftsInAir
			// while it is iterated.
			foreach (var aircraft in Core.Game.ATC.AircraftsInAir.ToArray())
				DragTo(aircraft, strip);
			// 12 s is the time allowed for every dragged aircraft to land.
			EngineLoop.Run(12f);
		}

		private static bool IsOffScreen(Vector3 p)
		{
			var b = ScreenWorldPoints.ScreenBounds;
			// A point counts as off screen when it lies outside the world rectangle of the screen
			// on any side.
			return p.x < b.LeftBottom.x || p.x > b.RightUpper.x || p.y < b.LeftBottom.y || p.y > b.RightUpper.y;
		}

		[Fact]
		public void SavedLevelLoadsItsSettingsAndLayout()
		{
			StartGameplay(2, true);

			// Level index 2 shows level number 3, a Seaside level with three strips.
			Assert.Equal(3, Core.Game.LevelController.LvlData.LevelNumber);
			Assert.Equal(EnvironmentType.Seaside, Core.Game.LevelController.LvlData.EnvironmentType);
			Assert.Equal(3, Object.FindObjectsOfType<LandingStrip>().Length);
		}

		[Fact]
		public void StartSpawnsAircraftOffScreenUpToTheLevelLimit()
		{
			StartGameplay(1, true);
			Tap("StartGameButton");

			Assert.True(Core.Instance.IsInGameplay);
			// Level 1 starts with one aircraft outside the screen, and a second is in the air by 6
			// s.
			Assert.Equal(1, Core.Game.ATC.AircraftsInAirCount);
			Assert.True(IsOffScreen(Core.Game.ATC.AircraftsInAir[0].transform.position));
			EngineLoop.Run(6f);
			Assert.Equal(2, Core.Game.ATC.AircraftsInAirCount);
		}

		[Fact]
		public void DraggedPathIsFollowedThenFlownStraightOn()
		{
			StartGameplay();
			Tap("StartGameButton");
			var aircraft = Core.Game.ATC.AircraftsInAir[0];
			var end = new Vector3(-1.5f, 0.5f, 0f);

			DragTo(aircraft, end);
			float nearest = float.MaxValue;
			// 300 steps is five seconds. The nearest approach is tracked over all of them, because
			// the aircraft must pass the path's end and then go on.
			for (int i = 0; i < 300; i++)
			{
				EngineLoop.Step();
				nearest = Mathf.Min(nearest, Vector3.Distance(aircraft.transform.position, end));
			}

			Assert.True(nearest < 0.1f, "nearest " + nearest);
			// Being more than a unit from the end afterwards shows it flew straight on instead of
			// stopping there.
			Assert.True(Vector3.Distance(aircraft.transform.position, end) > 1f);
		}

		[Fact]
		public void BorderTurnsBackAnAircraftThatFlewIn()
		{
			StartGameplay(1, true);
			Tap("StartGameButton");
			// Stopping the game's coroutines halts further spawns, leaving one aircraft to watch.
			Core.Game.StopAllCoroutines();
			var aircraft = Core.Game.ATC.AircraftsInAir[0];
			// Waits at most 600 steps for the aircraft to enter the screen; the 900 steps after
			// that check it never leaves.
			for (int i = 0; i < 600 && IsOffScreen(aircraft.transform.position); i++)
				EngineLoop.Step();

			bool left = false;
			for (int i = 0; i < 900; i++)
			{
				EngineLoop.Step();
				left |= IsOffScreen(aircraft.transform.position);
			}

			Assert.False(left);
		}

		[Fact]
		public void PathOntoItsStripLandsAndScores()
		{
			StartGameplay();
			Tap("StartGameButton");
			var aircraft = Core.Game.ATC.AircraftsInAir[0];

			DragTo(aircraft, Strip(LandStripType.PlaneBig).transform.position);
			// A path ending on the right strip starts landing at once.
			Assert.True(aircraft.IsLanding);
			EngineLoop.Run(8f);

			// Level 0 needs two landings, so one landing shows "1/2", and the landed aircraft has
			// left the air list.
			Assert.Equal(1, ScoreController.LevelScore);
			Assert.Equal("1/2", GameObject.Find("Score").GetComponent<UnityEngine.UI.Text>().text);
			Assert.DoesNotContain(aircraft, Core.Game.ATC.AircraftsInAir);

			// A restart reloads Gameplay; the fresh level starts from no landings.
			Tap("PauseButton");
			EngineLoop.Run(1f);
			Tap("RestartButton");
			EngineLoop.Run(3f);
			Tap("StartGameButton");
			Assert.Equal("0/2", GameObject.Find("Score").GetComponent<UnityEngine.UI.Text>().text);
		}

		[Fact]
		public void PauseHoldsTheAircraftUntilResume()
		{
			StartGameplay();
			Tap("StartGameButton");
			EngineLoop.Run(0.5f);
			var aircraft = Core.Game.ATC.AircraftsInAir[0];

			Tap("PauseButton");
			Vector3 held = aircraft.transform.position;
			EngineLoop.Run(1f);
			Assert.Equal(held, aircraft.transform.position);

			Tap("ResumeButton");
			EngineLoop.Run(0.5f);
			Assert.NotEqual(held, aircraft.transform.position);
		}

		[Fact]
		public void PathOntoAStripOfAnotherTypeDoesNotLand()
		{
			StartGameplay(1, true);
			Tap("StartGameButton");
			var aircraft = Core.Game.ATC.AircraftsInAir[0];
			// Picks the other of the two types, PlaneBig or Helicopter.
			var other = aircraft.TargetStripType == LandStripType.PlaneBig ? LandStripType.Helicopter : LandStripType.PlaneBig;
			// Its own strip is moved away, so the path can't cross it on the way.
			Strip(aircraft.TargetStripType).transform.position = new Vector3(1000f, 1000f);
			EngineLoop.Run(1f);

			DragTo(aircraft, Strip(other).transform.position);

			Assert.False(aircraft.IsLanding);
			// With no landing started, the score stays 0.
			Assert.Equal(0, ScoreController.LevelScore);
		}

		[Fact]
		public void LastLandingFinishesTheLevelAndTheNextOneLoads()
		{
			StartGameplay();
			Tap("StartGameButton");

			LandTutorial();

			// Both tutorial aircraft landed: the level is won and the save already points at index
			// 1.
			Assert.Equal(2, ScoreController.LevelScore);
			Assert.True(GameObject.Find("LevelFinishedView").activeSelf);
			Assert.Equal(1, HApi.Gameplay.GetCustomSave<PlanesSave>().CurrentLevelIndex);
			Tap("NextLevelButton");
			Assert.Equal(2, Core.Game.LevelController.LvlData.LevelNumber);
			// The next level shows number 2 with the score back at 0, and play continues.
			Assert.Equal(0, ScoreController.LevelScore);
			Assert.True(Core.Instance.IsInGameplay);
		}

		[Fact]
		public void NextLevelInAnotherEnvironmentTravelsTheMapThenLoadsIt()
		{
			StartGameplay(1, true);
			Tap("StartGameButton");
			// Index 1 becomes 2, a Seaside level, so moving on changes environment and crosses the
			// map.
			LevelController.IncrementLevel();

			Core.Game.MoveToNextLevel();

			// The map pin advances to 1.
			Assert.Equal(1, HApi.Gameplay.GetCustomSave<PlanesSave>().CurrentMapPinIndex);
			// Until the new level starts (at most 16 s), so no later crash of its aircraft counts.
			for (int i = 0; i < 960 && !(Core.Instance.IsInGameplay && Object.FindObjectsOfType<LandingStrip>().Length == 3); i++)
				EngineLoop.Step();
			Assert.Equal(EnvironmentType.Seaside, Core.Game.LevelController.LvlData.EnvironmentType);
			Assert.Equal(3, Object.FindObjectsOfType<LandingStrip>().Length);
			Assert.True(Core.Instance.IsInGameplay);
		}

		[Fact]
		public void FirstStartFliesTheMapPlaneFromTheFirstRunPointOnce()
		{
			HApi.Gameplay.SetCustomSave(new PlanesSave());
			SceneManager.LoadScene(SceneName.GAMEPLAY, LoadSceneMode.Additive);
			EngineLoop.Run(1f);

			// A fresh save places the map Airplane at (100, 150), and the flag is cleared so this
			// happens only once.
			Assert.Equal(new Vector2(100f, 150f), GameObject.Find("Airplane").GetComponent<RectTransform>().anchoredPosition);
			Assert.False(HApi.Gameplay.GetCustomSave<PlanesSave>().IsFirstGameStart);
		}

		[Fact]
		public void CollisionLosesTheGameAndContinueResumesIt()
		{
			StartGameplay();
			Tap("StartGameButton");
			var planes = Core.Game.ATC.AircraftsInAir;
			planes[1].transform.position = planes[0].transform.position;
			EngineLoop.Run(0.1f);

			// Two aircraft on the same spot crash at once and gameplay stops; the end signal is
			// then dispatched by hand.
			Assert.False(Core.Instance.IsInGameplay);
			FailLevel();
			EngineLoop.Step();
			Assert.True(GameObject.Find("LevelFailedView").activeSelf);

			ContinueGame();
			EngineLoop.Run(1f);
			Assert.True(Core.Instance.IsInGameplay);
			// Continuing restores play with both aircraft still in the air.
			Assert.Equal(2, Core.Game.ATC.AircraftsInAirCount);
		}

		[Fact]
		public void ContinuedCrashesAndTheDeclinedOneAreOneLostGameWithOneCoinLoop()
		{
			StartGameplay();
			Tap("StartGameButton");
			var planes = Core.Game.ATC.AircraftsInAir;
			// Coins are keyed by object and position, so a pooled coin that shows up again
			// elsewhere counts as a new spawn.
			var coins = new HashSet<(Collectible, Vector3)>();
			var spawnTimes = new List<float>();
			// Three crashes: continue after 1 s, continue after 30 s, then decline after 30 s.
			foreach (var (seconds, button) in new[] { (1, "ContinueButton"), (30, "ContinueButton"), (30, "SkipContinueButton") })
			{
				// Held still, so no coin is picked up, until they are made to crash.
				foreach (var aircraft in planes)
					aircraft.AutoPilot.StopMovement();
				for (int i = 0; i < 60 * seconds; i++)
				{
					EngineLoop.Step();
					foreach (var coin in Object.FindObjectsOfType<Collectible>())
						if (coins.Add((coin, coin.transform.position)))
							spawnTimes.Add(Time.time);
				}
				planes[1].transform.position = planes[0].transform.position;
				EngineLoop.Run(1f);
				Tap(button);
			}

			// One loop waits at least 4 s between coins, up to the level's cap.
			Assert.Equal(Core.CustomConfig.MaxCurrencyPerLevel, spawnTimes.Count);
			Assert.All(spawnTimes.Zip(spawnTimes.Skip(1)), pair => Assert.True(pair.Second - pair.First >= 4f));
			// Only the declined crash counts as a lost game.
			Assert.Equal(1, GameMaster.GamesLostInrow);
		}

		[Fact]
		public void TutorialShowsHintsAndItsCompletionIsSaved()
		{
			StartGameplay();
			Tap("StartGameButton");
			// Level 0 without the tutorial done has a single strip and a TutorialBehaviour.
			Assert.Single(Object.FindObjectsOfType<LandingStrip>());
			Assert.NotNull(Object.FindObjectOfType<Planes.Tutorial.TutorialBehaviour>());

			LandTutorial();

			// Landing both aircraft saves the tutorial as completed and removes its behaviour.
			Assert.True(HApi.Gameplay.GetCustomSave<PlanesSave>().IsTutorialCompleted);
			Assert.Null(Object.FindObjectOfType<Planes.Tutorial.TutorialBehaviour>());
		}

		[Fact]
		public void CoinTouchedFliesAwayAndAddsSoftCurrency()
		{
			StartGameplay(1, true);
			Tap("StartGameButton");
			int coins = SoftCurrency;
			Collectible coin = null;
			// Waits at most 600 steps for a coin to appear.
			for (int i = 0; i < 600 && coin == null; i++)
			{
				EngineLoop.Step();
				coin = Object.FindObjectOfType<Collectible>();
			}

			// Placing the finger on the coin collects it: within 2 s it is gone and the soft
			// currency is one higher.
			Finger.Instance.SetPosition(coin.transform.position);
			EngineLoop.Run(2f);

			Assert.Equal(coins + 1, SoftCurrency);
			Assert.Null(Object.FindObjectOfType<Collectible>());
		}

		[Fact]
		public void ExpiredCoinGoesBackToThePoolOnce()
		{
			StartGameplay(1, true);
			Tap("StartGameButton");
			// One aircraft, held off screen, so no coin is picked up.
			Core.Game.StopAllCoroutines();
			Core.Game.ATC.AircraftsInAir[0].AutoPilot.StopMovement();
			// Spawns wait 4-8 s of scaled time, a coin lives 6 s unscaled: at half speed the first
			// coin expires before the next, at four times the next two overlap.
			Time.timeScale = 0.5f;
			// The first loop waits for a coin to appear, the second for it to expire, each capped
			// at 1200 steps.
			for (int i = 0; i < 1200 && Object.FindObjectsOfType<Collectible>().Length == 0; i++) EngineLoop.Step();
			for (int i = 0; i < 1200 && Object.FindObjectsOfType<Collectible>().Length > 0; i++) EngineLoop.Step();
			Assert.Empty(Object.FindObjectsOfType<Collectible>());

			Time.timeScale = 4f;
			EngineLoop.Run(4f);
			// Exactly two coins are present, so the expired coin came back to the pool only once.
			Assert.Equal(2, Object.FindObjectsOfType<Collectible>().Length);
		}

		[Fact]
		public void ConsecutiveSpawnsNeverComeFromTheSameSide()
		{
			StartGameplay(1, true);
			var spawner = Object.FindObjectOfType<PlanesSpawner>();
			var b = ScreenWorldPoints.ScreenBounds;
			var sides = new List<int>();
			for (int i = 0; i < 40; i++)
			{
				spawner.SpawnOnRandomPosition();
				var p = Core.Game.ATC.AircraftsInAir.Last().transform.position;
				// Side codes: 0 above, 1 below, 2 left, 3 right, tested in that order, so a point
				// above and to the left counts as above.
				sides.Add(p.y > b.RightUpper.y ? 0 : p.y < b.LeftBottom.y ? 1 : p.x < b.LeftBottom.x ? 2 : 3);
			}

			// 40 spawns in a row, and no two neighbours share a side.
			Assert.All(sides.Zip(sides.Skip(1)), pair => Assert.NotEqual(pair.First, pair.Second));
		}
	}

	/// <summary>The rules the game's jobs rest on, and the drawing and screenshot tools.</summary>
	public class PlanesRulesTests : TestPrefs
	{
		/// <summary>
		/// A static constructor registers the demo scenes once for the class, before the first test
		/// runs.
		/// </summary>
		static PlanesRulesTests() => Host.DemoScenes.Register();

		private static object Field(object target, string name)
			=> target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);

		[Fact]
		public void LevelSettingsPastTheTableReuseTheLastRowButKeepTheirNumber()
		{
			var asset = Resources.Load<LevelDataAsset>("Planes/LevelDataAsset");

			var beyond = asset.GetDataByIdx(10);
			var last = asset.GetDataByIdx(3);

			// Index 10 lies past the table: its number is 11, its counts and environment come from
			// the last row at index 3, and its bonus still grows.
			Assert.Equal(11, beyond.LevelNumber);
			Assert.Equal(last.AircraftsToLandCount, beyond.AircraftsToLandCount);
			Assert.Equal(last.EnvironmentType, beyond.EnvironmentType);
			Assert.True(beyond.LevelBonus > last.LevelBonus);
		}

		[Fact]
		public void LevelLayoutsWrapAroundAndANegativeIndexGivesTheFirst()
		{
			var asset = Resources.Load<LevelsAsset>("Planes/LevelsAsset");

			// Layouts repeat every three indexes, so 1 and 4 give the same object, and a negative
			// index gives the first.
			Assert.Same(asset.GetLevel(1), asset.GetLevel(4));
			Assert.Same(asset.GetLevel(0), asset.GetLevel(-2));
		}

		[Fact]
		public void SmoothingThinsOnlyFullChunksFromItsStartIndex()
		{
			var smoother = new LineSmoother(2, 10);
			var line = new ControllLine(false);
			for (int i = 0; i < 10; i++) line.Add(new Vector3(i, 0, 0));

			smoother.Smooth(line);
			// Ten points are left alone.
			Assert.Equal(10, line.Length);

			line.Add(new Vector3(10, 0, 0));
			smoother.Smooth(line);
			// An eleventh point halves the run 0 to 10 into every second point, 6 left, and the
			// start index moves to 5, the last kept point.
			Assert.Equal(new[] { 0f, 2f, 4f, 6f, 8f, 10f }, line.Array.Select(p => p.x));
			Assert.Equal(5, smoother.SmoothStartIdx);

			for (int i = 11; i < 21; i++) line.Add(new Vector3(i, 0, 0));
			smoother.Smooth(line);
			// Ten more points make 11 again from index 5, thinned the same way: 10 to 20 becomes
			// 10, 12 … 20.
			Assert.Equal(new[] { 0f, 2f, 4f, 6f, 8f, 10f, 12f, 14f, 16f, 18f, 20f }, line.Array.Select(p => p.x));
		}

		[Fact]
		public void RandomClipsNeverRepeatAndAnyOtherClipCanFollow()
		{
			var data = new SoundData();
			var clips = new List<AudioClip> { new AudioClip(), new AudioClip(), new AudioClip() };
			typeof(SoundData).GetField("clips", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(data, clips);
			typeof(SoundData).GetField("poolType", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(data, PoolType.Random);

			var picks = Enumerable.Range(0, 60).Select(_ => clips.IndexOf(data.GetNextClip())).ToList();
			// Each step is the index change modulo 3; the +3 keeps it non-negative, since C#'s %
			// keeps the sign of the dividend. A step of 0 would be a repeat.
			var steps = picks.Zip(picks.Skip(1), (a, b) => (b - a + 3) % 3).ToList();

			Assert.DoesNotContain(0, steps);
			Assert.Contains(1, steps);
			Assert.Contains(2, steps);
		}

		[Fact]
		public void DrawCurveTurnsADragIntoASplineThroughItsSamples()
		{
			SceneManager.LoadScene("DrawCurve");
			EngineLoop.Step();
			var drawer = Object.FindObjectOfType<DrawCurve>();

			// The last two samples are only 2 px apart.
			var screen = new[] { new Vector2(100, 100), new Vector2(300, 400), new Vector2(600, 500), new Vector2(800, 900), new Vector2(800, 902) };
			foreach (var point in screen)
			{
				InputFeed.Mouse(point, true);
				EngineLoop.Step();
			}
			InputFeed.Mouse(screen[4], false);
			EngineLoop.Step();

			var line = (VectorLine)Field(drawer, "line");
			var control = (VectorLine)Field(drawer, "controlLine");
			// The five samples give four control points, and the spline has segments points for
			// each of them plus one, ending on the last sample's world point at depth 10.
			Assert.Equal(4, control.points3.Count);
			Assert.Equal(4 * drawer.segments + 1, line.points3.Count);
			Assert.True(Vector3.Distance(Camera.main.ScreenToWorldPoint(new Vector3(800, 902, 10)), line.points3.Last()) < 1e-4f);

			// A press right after the release: the old finish fade leaves the new stroke alone.
			InputFeed.Mouse(screen[0], true);
			EngineLoop.Run(0.5f);
			// After 0.5 s of the new press, the line still has the drawer's own texture and width.
			Assert.Same(drawer.lineTexture, line.texture);
			Assert.Equal(drawer.lineWidth, line.lineWidth);
		}

		[Fact]
		public void CurveDemoRedrawsItsCurveThroughTheDraggedAnchor()
		{
			SceneManager.LoadScene("Curve");
			EngineLoop.Step();
			var drawer = Object.FindObjectOfType<BackupDrawCurve>();
			var target = new Vector2(700, 900);

			InputFeed.Mouse(drawer.curvePoints[2], true);
			EngineLoop.Step();
			InputFeed.Mouse(target, true);
			EngineLoop.Step();
			InputFeed.Mouse(target, false);
			EngineLoop.Step();

			var line = (VectorLine)Field(drawer, "line");
			// At t = 1 the curve ends on the dragged target within 1e-3 px, at the last segment
			// index.
			Assert.True(Vector2.Distance(target, line.GetPoint01(1f, out int last)) < 1e-3f);
			Assert.Equal(drawer.segments, last);
		}

		[Theory]
		[InlineData("SimpleCurve", "Curve", 51)]
		[InlineData("Ellipse", "Line", 1200)]
		public void DemoDrawsItsLineAtStart(string scene, string name, int points)
		{
			SceneManager.LoadScene(scene);
			EngineLoop.Step();
			VectorLine line = GameObject.Find(name).GetComponent<VectorObject2D>().vectorLine;
			// Uses points2 when the line has it, and falls back to points3 when it is null.
			Assert.Equal(points, line.points2?.Count ?? line.points3.Count);
		}

		[Fact]
		public void KeyKWritesOneScreenshotPerStoreSize()
		{
			Host.Program.Boot();
			string folder = Directory.GetParent(Application.dataPath) + "/Screenshots";
			// One file per store size, suffixed _01, in Screenshots beside the project's data
			// folder; they are deleted before and after the test.
			var names = new[] { "iPhone", "iPad", "iPhoneX", "GP" }.Select(t => $"{folder}/Screen_{t}_01.png").ToArray();
			foreach (var name in names) File.Delete(name);
			float size = Camera.main.orthographicSize;

			InputFeed.PressKey(KeyCode.K);
			EngineLoop.Step();

			Assert.All(names, name => Assert.True(File.Exists(name), name));
			// The camera's orthographic size is back to its old value after the shots.
			Assert.Equal(size, Camera.main.orthographicSize);
			foreach (var name in names) File.Delete(name);
		}
	}
}
