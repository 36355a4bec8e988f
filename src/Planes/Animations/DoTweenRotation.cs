/*
 * Builds a rotation tween that starts from the configured start angles and goes to the end angles.
 */
using UnityEngine;
using DG.Tweening;

namespace Planes.Animations
{
	public class DoTweenRotation : DoTweenAnimation
	{
		[SerializeField]
		private RotationAnimationData animationData;

		protected override Tweener InitTweener()
		{
			// Running tweens jump to their end state before they are killed, so the start angles
			// set below are not overwritten.
			transform.DOComplete();
			transform.DOKill();

			transform.eulerAngles = animationData.startValue;

			return transform.DORotate(animationData.endValue, animationData.duration, animationData.mode)
			           .SetLoops(animationData.loops);
		}
	}
}
