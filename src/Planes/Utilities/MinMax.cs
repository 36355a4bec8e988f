/*
 * Serialized float range; Randomize uses Unity's float Random.Range, which includes both ends.
 */
using System;
using UnityEngine;

namespace Planes.Utilities
{
	[Serializable]
	public class MinMax
	{
		[SerializeField] private float min;
		[SerializeField] private float max;

		public float Max => max;

		public float Randomize() => UnityEngine.Random.Range(min, max);
	}
}
