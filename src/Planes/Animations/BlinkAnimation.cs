using UnityEngine;
using DG.Tweening;
using Planes.Utilities;
using Sirenix.OdinInspector;

namespace Planes.Animations
{
	/// <summary>
	/// Pops in, then fades out and shrinks, and deactivates itself at the end; enabling the object
	/// again replays it.
	/// </summary>
	public class BlinkAnimation : MonoBehaviour
	{
		private SpriteRenderer sprite;

		private Sequence seq;

		[SerializeField]
		private float showTime = 0.1f;

		[SerializeField]
		private float hideTime = 1f;

		[SerializeField]
		private float finishScale = 0.2f;

		[SerializeField]
		private float startScale = 0.4f;

		private void Awake()
		{
			sprite = GetComponent<SpriteRenderer>();
		}

		private void OnEnable()
		{
			Show();
		}

		private void Show()
		{
			if (seq != null)
			{
				// Killed, not completed: a run cut short by a deactivation must not turn the
				// object off again as it is enabled for the new run.
				seq.Kill();
			}

			transform.localScale = Vector3.zero;
			sprite.color = sprite.color.SetAlpha(0);

			seq = DOTween.Sequence();

			seq
					.Append(transform.DOScale(startScale, showTime)).Join(sprite.DOFade(1f, showTime))
					.Append(sprite.DOFade(0f, hideTime)).Join(transform.DOScale(finishScale, hideTime))
					.OnComplete(() => gameObject.SetActive(false));
		}
	}
}
