/*
 * Base for components that drive one DOTween tween, which a subclass builds in InitTweener. Awake
 * builds it paused, and on enable it either plays or stays paused according to playOnAwake.
 */
using UnityEngine;
using DG.Tweening;

namespace Planes.Animations
{
	public abstract class DoTweenAnimation : MonoBehaviour
	{
		public Tweener Tweener { get; private set; }

		[SerializeField]
		private float delay;

		private void Awake()
		{
			SetTweener();
			Pause();
		}

		[SerializeField]
		private bool playOnAwake = true;

		private void OnEnable()
		{
			if (playOnAwake)
			{
				Play();
			}
			else
			{
				Pause();
			}
		}

		private void SetTweener()
		{
			Tweener = InitTweener();
			Pause();
		}

		public Tweener UpdateTweener()
		{
			SetTweener();
			return Tweener;
		}

		protected virtual void SetUp()
		{
		}

		protected abstract Tweener InitTweener();

		public void Play()
		{
			// Play builds a fresh tween through InitTweener rather than resuming the paused one,
			// and only then applies the delay.
			SetTweener();
			Tweener.SetDelay(delay).Play();
		}

		public void Pause()
		{
			Tweener.Pause();
		}
	}
}
