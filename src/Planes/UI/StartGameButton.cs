/*
 * Starts the game through the Core singleton, ignoring clicks while gameplay is already running.
 */
using Planes.CoreModules;
using Planes.Utilities;
using UnityEngine;

namespace Planes.UI
{
	public class StartGameButton : MonoBehaviour
	{
		public void OnStartGameClicked()
		{
			if (!PlanesSingleton<Core>.Instance.IsInGameplay)
			{
				PlanesSingleton<Core>.Instance.StartGame();
			}
		}
	}
}
