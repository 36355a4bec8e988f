/*
 * Serves as the single access point to the Planes modules. Static properties forward to the
 * serialized references and the score controller on Instance, while the two config properties ask
 * HApi each time they are read. Awake ties GameMaster's level events to IsInGameplay and score
 * updates and hooks the platform's continue event to the game. Start raises OnFirstGameStart once
 * per save. StartGame and LoseGame report to HApi.Gameplay first and then drive the game, or raise
 * OnGameplayLost.
 */
using System;
using CalsaLio.API;
using Planes.Game;
using Planes.Game.Score;
using Planes.GameInput;
using Planes.Levels;
using Planes.Save;
using Planes.Trajectory;
using Planes.Tutorial;
using Planes.Utilities;
using UnityEngine;

namespace Planes.CoreModules
{
	/// <summary>
	/// Holds the game's modules, configs and events; starts and loses the game.
	/// </summary>
	public class Core : PlanesSingleton<Core>
	{
		[SerializeField] private GameMaster game;
		[SerializeField] private InputController gameInput;
		[SerializeField] private TutorialController tutorial;
		[SerializeField] private LevelSpawner levelSpawner;
		[SerializeField] private LevelsAsset levelsAsset;
		[SerializeField] private PathData pathData;

		private readonly ScoreController score = new ScoreController();

		public static GameMaster Game => Instance.game;
		public static InputController GameInput => Instance.gameInput;
		public static ScoreController Score => Instance.score;
		public static TutorialController Tutorial => Instance.tutorial;
		public static LevelSpawner LevelSpawner => Instance.levelSpawner;
		public static LevelsAsset LevelsAsset => Instance.levelsAsset;
		public static PathData PathData => Instance.pathData;
		/// <summary>
		/// Fetched from HApi on every read, not stored on the instance.
		/// </summary>
		public static LevelDataAsset LevelDataAsset => HApi.Utils.GetConfig<LevelDataAsset>();
		public static CustomConfig CustomConfig => HApi.Utils.GetConfig<CustomConfig>();

		public static event Action OnFirstGameStart;
		public static event Action OnGameplayLost;

		public bool IsInGameplay { get; private set; }

		private void Awake()
		{
			game.onLevelStarted += OnLevelStarted;
			game.onLevelFinished += OnLevelFinished;
			game.onLevelFailed += OnLevelFailed;
			// A static event holding this game's Continue, which is why OnDestroy removes it.
			HApi.Gameplay.OnGameContinue += game.Continue;
			// The saved score is loaded here, before any level event can update it.
			score.LoadSave();
		}

		/// <summary>
		/// Runs after GameMaster.Awake has subscribed; the first start is raised once per save.
		/// </summary>
		private void Start()
		{
			var save = HApi.Gameplay.GetCustomSave<PlanesSave>();
			// Later launches stop here, so listeners hear the first start only once per save.
			if (!save.IsFirstGameStart)
				return;

			OnFirstGameStart?.Invoke();
			// Clearing the flag and writing the save back is what keeps the event from firing on
			// the next launch.
			save.IsFirstGameStart = false;
			HApi.Gameplay.SetCustomSave(save);
		}

		public void StartGame()
		{
			HApi.Gameplay.StartGame();
			// The platform is told first, then the level begins, and input is unlocked last.
			Game.Begin();
			GameInput.UnlockInput();
		}

		public void LoseGame()
		{
			// Cleared before the platform call and the event, so listeners already see the game as
			// over.
			IsInGameplay = false;
			HApi.Gameplay.LoseGame();
			OnGameplayLost?.Invoke();
		}

		private void OnLevelStarted()
		{
			IsInGameplay = true;
		}

		private void OnLevelFinished()
		{
			IsInGameplay = false;
			score.UpdateOverall();
		}

		/// <summary>
		/// IsInGameplay stays as it is here; LoseGame or a finished level clears it.
		/// </summary>
		private void OnLevelFailed()
		{
			score.UpdateOverall(false);
		}

		private void OnDestroy()
		{
			HApi.Gameplay.OnGameContinue -= game.Continue;
		}
	}
}
