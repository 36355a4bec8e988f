/*
 * Wraps a Unity Button with scale pop-in, pop-out and press feedback, and re-raises its clicks
 * through OnClick. Every tween uses SetUpdate(true), so it runs on unscaled time and still
 * animates while Time.timeScale is zero.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Planes.UI
{
	public class PlanesButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		[SerializeField]
		protected float fadeAnimationTime = 0.5f;
		[SerializeField]
		private float holdAnimationTime = 0.15f;
		[SerializeField]
		private float holdAnimationScale = 1.1f;
		[SerializeField]
		private float delay = default;

		private Button myButton;
		public UnityEvent OnClick;

		public Button MyButton
		{
			get
			{
				return myButton == null ? myButton = GetComponent<Button>() : myButton;
			}
		}

		protected virtual void OnEnable()
		{
			MyButton.onClick.AddListener(ClickHandler);
			// Runs on every enable, so re-enabling the button replays its entrance.
			Show();
		}

		protected virtual void OnDisable()
		{
			MyButton.onClick.RemoveListener(ClickHandler);
		}

		private void ClickHandler()
		{
			OnClick.Invoke();
		}

		public virtual float Show()
		{
			// Resets to zero scale and stops older tweens. The button becomes interactable only in
			// OnComplete, so it can't be used mid-entrance.
			transform.localScale = Vector3.zero;
			transform.DOKill();
			var tween = ScaleAnimating(Vector3.one, fadeAnimationTime)
						.SetDelay(delay)
						.OnComplete(() => MyButton.interactable = true)
						.SetEase(Ease.OutBack)
						.OnStart(() => gameObject.SetActive(true));

			// Returns the tween's duration so callers can time other steps against it.
			return tween.Duration();
		}

		public float Hide(bool shouldAnimate)
		{
			return Hide(0f, shouldAnimate);
		}

		/// <summary>
		/// The delay parameter shadows the serialized field. Interaction is disabled at once,
		/// before any animation starts.
		/// </summary>
		public virtual float Hide(float delay = 0, bool shouldAnimate = true)
		{
			MyButton.interactable = false;
			transform.DOKill();

			var tween = ScaleAnimating(Vector3.zero, fadeAnimationTime)
						.SetDelay(delay)
						.OnComplete(() => gameObject.SetActive(false))
						.SetEase(Ease.InBack);

			if (!shouldAnimate)
			{
				// Completing the tween at once runs OnComplete immediately, so the object is
				// deactivated in the same call.
				tween.Complete();
			}

			return tween.Duration();
		}

		public virtual void OnPointerDown(PointerEventData eventData)
		{
			// Presses while the button isn't interactable, during the entrance or after Hide, give
			// no scale feedback.
			if (!MyButton.interactable) return;

			ScaleAnimating(Vector3.one * holdAnimationScale, holdAnimationTime).SetEase(Ease.OutBack);
		}

		public virtual void OnPointerUp(PointerEventData eventData)
		{
			if (!MyButton.interactable) return;

			ScaleAnimating(Vector3.one, holdAnimationTime).SetEase(Ease.InBack);
		}

		private Tween ScaleAnimating(Vector3 scale, float duration)
		{
			return transform.DOScale(scale, duration).SetUpdate(true);
		}
	}
}
