using System;
using CalsaLio.API;
using UnityEngine;

namespace Planes.Utilities
{
	/// <summary>
	/// Hands the framework's pause (true) and resume (false) to the actions added here.
	/// </summary>
	public class PauseListener : MonoBehaviour
	{
		private Action<bool> pauseActions;

		private void Awake()
		{
			HApi.Gameplay.OnGamePause += OnGamePause;
		}

		public void AddPauseAction(Action<bool> action)
		{
			pauseActions += action;
		}

		private void OnGamePause(bool isPaused)
		{
			pauseActions?.Invoke(isPaused);
		}

		private void OnDestroy()
		{
			HApi.Gameplay.OnGamePause -= OnGamePause;
		}
	}
}
