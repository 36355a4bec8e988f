// Stand-in for UnityEngine.AnimationCurve and Keyframe: Hermite evaluation between keys, clamped outside them.
using System;
using System.Linq;

namespace UnityEngine
{
	[Serializable]
	public struct Keyframe
	{
		public float time;
		public float value;
		public float inTangent;
		public float outTangent;

		public Keyframe(float time, float value)
			: this(time, value, 0f, 0f)
		{
		}

		public Keyframe(float time, float value, float inTangent, float outTangent)
		{
			this.time = time;
			this.value = value;
			this.inTangent = inTangent;
			this.outTangent = outTangent;
		}
	}

	[Serializable]
	public class AnimationCurve
	{
		[SerializeField]
		private Keyframe[] m_Keys;

		public AnimationCurve()
			: this(new Keyframe[0])
		{
		}

		public AnimationCurve(params Keyframe[] keys)
		{
			this.keys = keys;
		}

		public Keyframe[] keys
		{
			get => (Keyframe[])m_Keys.Clone();
			set => m_Keys = (value ?? new Keyframe[0]).OrderBy(k => k.time).ToArray();
		}

		public int length => m_Keys.Length;

		/// <summary>
		/// Keyframes here have no weights or weightedMode, so every segment is a plain cubic
		/// Hermite; Unity keys can also carry weighted tangents.
		/// </summary>
		public float Evaluate(float time)
		{
			var k = m_Keys;
			if (k.Length == 0)
				return 0f;
			if (time <= k[0].time)
				return k[0].value;
			if (time >= k[k.Length - 1].time)
				return k[k.Length - 1].value;
			var i = 1;
			while (k[i].time < time)
				i++;
			Keyframe a = k[i - 1], b = k[i];
			if (float.IsInfinity(a.outTangent) || float.IsInfinity(b.inTangent))
				return a.value;
			var dt = b.time - a.time;
			var t = (time - a.time) / dt;
			float t2 = t * t, t3 = t2 * t;
			return (2f * t3 - 3f * t2 + 1f) * a.value + (t3 - 2f * t2 + t) * dt * a.outTangent
				+ (-2f * t3 + 3f * t2) * b.value + (t3 - t2) * dt * b.inTangent;
		}
	}
}
