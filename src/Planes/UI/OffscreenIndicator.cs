/*
 * Pins a pooled marker to the screen edge closest to an off-screen target, turned to point
 * outward, and runs a grow, pulse and shrink animation. Refresh starts the tween sequence. When
 * the sequence is killed, its OnKill callback shrinks the marker and hands it back to the object
 * pool. That happens when the sequence ends, or when Update sees the target on screen again. Pause
 * events pause and resume the same sequence.
 */
using DG.Tweening;
using Planes.ObjectPool;
using Planes.Utilities;
using UnityEngine;
using UnityEngine.UI;

namespace Planes.UI
{
	[RequireComponent(typeof(RectTransform))]
	public class OffscreenIndicator : MonoBehaviour, IPoolObject
	{
		[SerializeField]
		private Image backgroundGraphic = default;
		[SerializeField]
		private Image foregroundGraphic = default;

		private GameObject target;

		private RectTransform rectTransform;

		private Sequence animSeq;

		private void Awake()
		{
			rectTransform = GetComponent<RectTransform>();

			// Registers OnPause with a PauseListener, added here if the object lacks one, so the
			// animation freezes with gameplay.
			DevUtils.GetOrAddComponent<PauseListener>(gameObject).AddPauseAction(OnPause);
		}

		public void SetGraphics(IndicatorSet set)
		{
			backgroundGraphic.color = set.BackgroundColor;
			foregroundGraphic.sprite = set.Foreground;

		}

		public void SetTarget(GameObject newTarget)
		{
			target = newTarget;
		}

		private void Update()
		{
			if (target == null)
			{
				Debug.Log("Indicators target is null");
				return;
			}

			// WorldToScreenPoint gives pixel coordinates. Only one axis is clamped per frame, and
			// x is tested first, so a target past a corner snaps to the left or right edge.
			var screensPos = Camera.main.WorldToScreenPoint(target.transform.position);

			// For example, with Screen.width 1080 and x = 1300, x becomes 1080 and the marker
			// turns 90 degrees.
			if (screensPos.x > Screen.width)
			{
				screensPos = DevUtils.SetX(screensPos, Screen.width);
				rectTransform.rotation = Quaternion.Euler(0f, 0f, 90f);
			}
			else if (screensPos.x < 0f)
			{
				screensPos = DevUtils.SetX(screensPos, 0f);
				rectTransform.rotation = Quaternion.Euler(0f, 0f, -90f);
			}
			else if (screensPos.y > Screen.height)
			{
				screensPos = DevUtils.SetY(screensPos, Screen.height);
				rectTransform.rotation = Quaternion.Euler(0f, 0f, 180f);
			}
			else if (screensPos.y < 0f)
			{
				screensPos = DevUtils.SetY(screensPos, 0f);
				rectTransform.rotation = Quaternion.Euler(0f, 0f, 0f);
			}
			else
			{
				// The target is on screen, so killing the sequence fires OnKill, which shrinks and
				// despawns the marker.
				animSeq.Kill();
			}

			rectTransform.position = screensPos;
		}

		public void Refresh()
		{
			// Starts from zero scale so the show tween grows the marker from nothing.
			transform.localScale = Vector3.zero;

			Animate();
		}

		private void Animate()
		{
			animSeq = DOTween.Sequence()
				.Append(ShowAnimation())
				.Append(IdleAnimation())
				.OnKill(HideAndDespawn);
		}

		private Tweener ShowAnimation()
		{
			return transform.DOScale(1f, 1f);
		}

		private Tweener IdleAnimation()
		{
			// After the 1 s show, ten 1 s loops of a flash-eased scale toward 0.75 make the pulse,
			// so the sequence runs about 11 s before its kill handler fires.
			return transform.DOScale(0.75f, 1f).SetEase(Ease.Flash, 2f, 0f).SetLoops(10, LoopType.Restart);
		}

		private void HideAndDespawn()
		{
			// Shrinks over 1 s, and the marker returns to the pool only once the shrink completes.
			transform.DOScale(0.0f, 1.0f).OnComplete(Despawn);
		}

		private void OnPause(bool isGameplayPaused)
		{
			if (isGameplayPaused)
			{
				animSeq.Pause();
			}
			else
			{
				animSeq.Play();
			}
		}

		private void Despawn()
		{
			PlanesSingleton<ObjectPool.ObjectPool>.Instance.Despawn(gameObject);
		}
	}
}
