/*
 * Forwards a UI click to the game core to move on to the next level.
 */
using JetBrains.Annotations;
using Planes.CoreModules;
using UnityEngine;

namespace Planes.UI {
	public class NextLevelButton : MonoBehaviour {
		[UsedImplicitly]
		public void OnNextLevelClicked() {
			Core.Game.MoveToNextLevel();
		}
	}
}
