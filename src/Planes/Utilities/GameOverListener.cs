using System;
using Planes.CoreModules;
using UnityEngine;

namespace Planes.Utilities
{
	/// <summary>
	/// Runs the actions added here when the gameplay is lost.
	/// </summary>
	public class GameOverListener : MonoBehaviour
	{
		private Action gameOverActions;

		private void Awake()
		{
			Core.OnGameplayLost += OnGameOver;
		}

		public void AddGameOverAction(Action action)
		{
			gameOverActions += action;
		}

		private void OnGameOver()
		{
			gameOverActions?.Invoke();
		}

		private void OnDestroy()
		{
			Core.OnGameplayLost -= OnGameOver;
		}
	}
}
