/*
 * Serializable DOTween rotation and scale settings, edited as data, with plain fields and no
 * behaviour.
 */
using System;
using DG.Tweening;
using UnityEngine;

namespace Planes.Animations
{
	[Serializable]
	public struct RotationAnimationData
	{
		public Vector3 startValue;
		public Vector3 endValue;
		public float duration;
		public RotateMode mode;
		public int loops;
	}

	[Serializable]
	public struct ScaleAnimationData
	{
		public float startValue;
		public float endValue;
		public float duration;
		public int loops;
		public LoopType loopType;
	}
}
