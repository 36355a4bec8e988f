/*
 * Displays level progress as current over complete score, visible only between level start and
 * level finish. It starts hidden and updates on each level score event.
 */
using Planes.CoreModules;
using Planes.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace Planes.UI
{
	public class ScoreText : MonoBehaviour
	{
		private Text textField;

		private Text TextField
		{
			get
			{
				return textField != null ? textField : textField = GetComponent<Text>();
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
			Core.Score.OnLevelScoreUpdate += SetLevelScore;
		}

		private void OnDisable()
		{
			// Unsubscribes only while Core still exists, since all three events hang off it.
			if (PlanesSingleton<Core>.Instance != null)
			{
				Core.Game.onLevelStarted -= Show;
				Core.Game.onLevelFinished -= Hide;
				Core.Score.OnLevelScoreUpdate -= SetLevelScore;
			}
		}

		/// <summary>
		/// For example, 3 of 10 gives the text "3/10".
		/// </summary>
		private void SetLevelScore(int currentScore, int completeScore)
		{
			SetText($"{currentScore}/{completeScore}");
		}

		private void SetText(string text)
		{
			TextField.text = text;
		}

		private void Hide()
		{
			TextField.enabled = false;
		}

		private void Show()
		{
			TextField.enabled = true;
		}
	}
}
