/*
 * Builds a looping scale tween from a uniform start scale to the configured end value.
 */
using UnityEngine;
using DG.Tweening;

namespace Planes.Animations
{
	public class DoTweenScale : DoTweenAnimation
	{
		[SerializeField]
		private ScaleAnimationData scaleData;

		protected override Tweener InitTweener()
		{
			transform.DOKill();

			// startValue is one number, applied equally to all three axes.
			transform.localScale = Vector3.one * scaleData.startValue;

			return transform.DOScale(scaleData.endValue, scaleData.duration)
			           .SetLoops(scaleData.loops, scaleData.loopType);
		}

		protected override void SetUp()
		{
			base.SetUp();
		}
	}
}
