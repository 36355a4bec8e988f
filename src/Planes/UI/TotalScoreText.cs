/*
 * Counts the total score up frame by frame on each total-score update. It hides at level start,
 * and when hideOnEnable is set it also hides on enable.
 */
using Planes.CoreModules;
using Planes.Utilities;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace Planes.UI
{
	public class TotalScoreText : MonoBehaviour
	{
		private Text textField;

		[SerializeField]
		private bool destroyOnHide = default;
		[SerializeField]
		private bool hideOnEnable = default;

		private Text TextField
		{
			get
			{
				return textField != null ? textField : textField = GetComponent<Text>();
			}
		}

		private void OnEnable()
		{
			Core.Game.onLevelStarted += Hide;
			Core.Score.OnTotalScoreUpdate += UpdateScore;

			if (hideOnEnable)
			{
				Hide();
			}
		}

		private void OnDisable()
		{
			if (PlanesSingleton<Core>.Instance != null)
			{
				Core.Game.onLevelStarted -= Hide;
				Core.Score.OnTotalScoreUpdate -= UpdateScore;
			}
		}

		private void UpdateScore(int newScore)
		{
			Show();

			// Stops any running count so a new update doesn't interleave with the old one.
			StopAllCoroutines();
			StartCoroutine(ScoreUpdateCoroutine(newScore));
		}

		private void SetScore(int currentScore)
		{
			SetText($"{currentScore}");
		}

		private void SetText(string text)
		{
			TextField.text = text;
		}

		private IEnumerator ScoreUpdateCoroutine(int value)
		{
			// The step is sized so the count takes roughly half a second at the current frame
			// time. For 1000 at 0.016 s per frame, the step is ceil(32) = 32. The clamp keeps the
			// step at least 1, so a value of 0 still ends.
			int step = Mathf.Clamp(Mathf.CeilToInt(value * Time.deltaTime * 2f), 1, 99999);

			for (int i = 0; i <= value; i += step)
			{
				SetScore(i);
				yield return null;
			}

			// Sets the exact value, since the loop can stop short. For 1000 with step 32, the last
			// loop value is 992.
			SetScore(value);
		}

		private void Hide()
		{
			// Besides hiding the text, this deactivates the whole GameObject.
			if(destroyOnHide)
			{
				gameObject.SetActive(false);
			}
			TextField.enabled = false;
		}

		private void Show()
		{
			TextField.enabled = true;
		}
	}
}
