/*
 * Reveals a stored target string in a Text component with DOTween's DOText, using the serialized
 * scramble mode and duration. SetUp replaces the string, and Play restarts the reveal.
 */
using DG.Tweening;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace Planes.UI
{
	public class TextAnimation : MonoBehaviour
	{
		private Text text;

		[SerializeField]
		private ScrambleMode _scrambleMode = default;
		[SerializeField]
		private float duration = default;

		private string targetText = string.Empty;

		private Text Text
		{
			get
			{
				if (text == null)
				{
					text = GetComponent<Text>();
				}

				return text;
			}
			set
			{
				text = value;
			}
		}

		private void Awake()
		{
			Clear();
		}

		public void SetUp(string targetTxt)
		{
			targetText = targetTxt;
		}

		public void Play(float delay = 0f)
		{
			Text.DOKill();
			Clear();

			// DOKill and Clear run first, so a replay starts from empty text rather than
			// continuing an older reveal.
			Text.DOText(targetText, duration, false, _scrambleMode).SetDelay(delay);
		}

		private void Clear()
		{
			// With no target set, the text already on the component becomes the target before it
			// is cleared. Awake therefore turns the authored text into the string to reveal.
			if (targetText.IsNullOrWhitespace())
			{
				targetText = Text.text;
			}

			Text.text = string.Empty;
		}
	}
}
