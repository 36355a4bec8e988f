/*
 * Shows its Image only during a level. It is hidden on Awake and when a level finishes, and shown
 * when a level starts.
 */
using UnityEngine;
using UnityEngine.UI;
using Planes.CoreModules;
using Planes.Utilities;

namespace Planes.UI
{
	public class ScoreIcon : MonoBehaviour
	{
		private Image image;

		private Image Image
		{
			get
			{
				return image != null ? image : image = GetComponent<Image>();
			}
		}

		private void Awake()
		{
			Hide();
		}

		private void OnEnable()
		{
			Core.Game.onLevelStarted += Show;
			Core.Game.onLevelFinished += Hide;
		}

		private void OnDisable()
		{
			// Skips unsubscribing when the Core singleton is already gone.
			if (PlanesSingleton<Core>.Instance != null)
			{
				Core.Game.onLevelStarted -= Show;
				Core.Game.onLevelFinished -= Hide;
			}
		}

		private void Hide()
		{
			Image.enabled = false;
		}

		private void Show()
		{
			Image.enabled = true;
		}
	}
}
