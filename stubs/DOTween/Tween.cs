// Stand-in for DOTween (DG.Tweening): Tween, Tweener and Sequence with real interpolation, eases and
// loops, advanced every frame by a hidden driver object (scaled or unscaled time).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
	public delegate T DOGetter<out T>();
	public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Plugins.Options
{
	// Only imported by src; DOTween keeps its per-type tween options here.
	public struct NoOptions
	{
	}
}

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease { Linear, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InBack, OutBack, Flash }

	public enum LoopType { Restart, Yoyo, Incremental }

	public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

	public enum ScrambleMode { None, All, Uppercase, Lowercase, Numerals, Custom }

	public abstract class Tween
	{
		internal object target, id;
		internal float delay, elapsed, position;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal float overshoot = 1.70158f;
		internal bool unscaled, playing = true, started, completed, killed;
		internal Sequence parent;
		internal TweenCallback onStart, onComplete, onKill;

		// Length of one loop, delay excluded.
		internal abstract float Length { get; }

		// Infinite loops run once when nested, like DOTween.
		internal float Full => loops < 0 && parent == null ? float.PositiveInfinity : Length * Math.Max(loops, 1);

		internal bool TargetGone => target is UnityEngine.Object o && o == null;

		internal abstract void Startup();

		internal abstract void Apply(float p, float prev);

		internal void Tick(float dt)
		{
			if (!playing)
			{
				return;
			}
			if (TargetGone)
			{
				killed = true;
				TweenManager.live.Remove(this);
				return;
			}
			elapsed += dt;
			if (elapsed < delay)
			{
				return;
			}
			Goto(Math.Min(elapsed - delay, Full));
			if (completed)
			{
				Kill();
			}
		}

		// Moves to p (0..Full, delay excluded), firing OnStart once and OnComplete on reaching the end.
		internal void Goto(float p)
		{
			if (!started)
			{
				started = true;
				Startup();
				onStart?.Invoke();
			}
			float prev = position;
			position = p;
			Apply(p, prev);
			bool end = p >= Full;
			if (end && !completed)
			{
				completed = true;
				onComplete?.Invoke();
			}
			else if (!end)
			{
				completed = false;
			}
		}

		internal void Complete()
		{
			if (killed || parent != null || loops < 0)
			{
				return;
			}
			Goto(Full);
			Kill();
		}

		internal void Kill()
		{
			if (killed)
			{
				return;
			}
			killed = true;
			TweenManager.live.Remove(this);
			onKill?.Invoke();
		}

		// Normalized time inside the loop reached at p (mirrored on Yoyo's backward loops); k is the loop.
		internal float LoopTime(float p, out int k)
		{
			float d = Length, t;
			if (p >= Full || d <= 0)
			{
				k = Math.Max(loops, 1) - 1;
				t = 1;
			}
			else
			{
				k = (int)(p / d);
				t = p / d - k;
			}
			return loopType == LoopType.Yoyo && (k & 1) == 1 ? 1 - t : t;
		}

		internal float Eased(float t)
		{
			float s = overshoot;
			switch (ease)
			{
				case Ease.Linear: return t;
				case Ease.InQuad: return t * t;
				case Ease.InOutQuad: return t < 0.5f ? 2 * t * t : 1 - 2 * (1 - t) * (1 - t);
				case Ease.InCubic: return t * t * t;
				case Ease.OutCubic: t -= 1; return t * t * t + 1;
				case Ease.InBack: return t * t * ((s + 1) * t - s);
				case Ease.OutBack: t -= 1; return t * t * ((s + 1) * t + s) + 1;
				case Ease.Flash:
					// overshoot = number of flashes: start→end→start...; an even count ends at the start value.
					int n = Math.Max(1, (int)Math.Round(s));
					float x = Math.Clamp(t, 0, 1) * n;
					int i = Math.Min((int)x, n - 1);
					return (i & 1) == 0 ? x - i : 1 - (x - i);
				default: return t * (2 - t);
			}
		}
	}

	public abstract class Tweener : Tween
	{
		internal float duration;

		internal override float Length => duration;

		internal abstract void SetFrom();

		internal abstract void Set(float f);

		internal override void Apply(float p, float prev)
		{
			if (TargetGone)
			{
				return;
			}
			float e = Eased(LoopTime(p, out int k));
			Set(loopType == LoopType.Incremental ? k + e : e);
		}
	}

	// A value tween: start is read on startup, lerp maps (start, end, eased time) to the value set.
	internal sealed class Tw<T> : Tweener
	{
		private readonly Func<T> get;
		private readonly Action<T> set;
		private readonly Func<T, T, float, T> lerp;
		private T start, end;
		private bool fromSet;

		internal Tw(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
		{
			this.target = target;
			this.get = get;
			this.set = set;
			this.end = end;
			this.duration = duration;
			this.lerp = lerp;
			TweenManager.Add(this);
		}

		internal override void Startup()
		{
			if (!fromSet && !TargetGone)
			{
				start = get();
			}
		}

		internal override void SetFrom()
		{
			fromSet = true;
			start = end;
			end = get();
			set(start);
		}

		internal override void Set(float f) => set(lerp(start, end, f));
	}

	public sealed class Sequence : Tween
	{
		private readonly List<(float at, Tween tween)> items = new List<(float, Tween)>();
		private float lastAt;

		internal Sequence()
		{
			ease = Ease.Linear;
			TweenManager.Add(this);
		}

		internal override float Length
		{
			get
			{
				float d = 0;
				foreach (var (at, t) in items)
				{
					d = Math.Max(d, at + t.delay + t.Full);
				}
				return d;
			}
		}

		public Sequence Append(Tween t) => Add(Length, t);

		public Sequence Join(Tween t) => Add(lastAt, t);

		public Sequence Insert(float atPosition, Tween t) => Add(atPosition, t);

		private Sequence Add(float at, Tween t)
		{
			if (t == null || t.killed || t.parent != null)
			{
				return this;
			}
			TweenManager.live.Remove(t);
			t.parent = this;
			lastAt = at;
			items.Add((at, t));
			return this;
		}

		internal override void Startup()
		{
		}

		internal override void Apply(float p, float prev)
		{
			float d = Length;
			float s0 = Eased(LoopTime(prev, out int k0)) * d, s1 = Eased(LoopTime(p, out int k1)) * d;
			if (k1 != k0)
			{
				// Finish the old loop, rewind children on Restart, then run into the new loop.
				bool yoyo = loopType == LoopType.Yoyo;
				Move(s0, yoyo && (k0 & 1) == 1 ? 0 : d);
				if (!yoyo)
				{
					Move(d, 0);
				}
				s0 = yoyo && (k1 & 1) == 1 ? d : 0;
			}
			Move(s0, s1);
		}

		// Sends every child whose span meets [from, to] to its matching position, in timeline order
		// (reverse order when going back, so the earliest start values win).
		private void Move(float from, float to)
		{
			bool forward = to >= from;
			int n = items.Count;
			for (int i = 0; i < n; i++)
			{
				var (at, t) = items[forward ? i : n - 1 - i];
				float start = at + t.delay, end = start + t.Full;
				if (forward ? start <= to && end >= from : start <= from && end >= to)
				{
					t.Goto(Math.Clamp(to - start, 0, t.Full));
				}
			}
		}
	}

	internal static class TweenManager
	{
		internal static readonly List<Tween> live = new List<Tween>();
		private static DOTweenDriver driver;

		static TweenManager()
		{
			EngineLoop.Resetting += live.Clear;
		}

		internal static void Add(Tween t)
		{
			live.Add(t);
			if (driver == null)
			{
				var go = new GameObject("[DOTween]");
				UnityEngine.Object.DontDestroyOnLoad(go);
				driver = go.AddComponent<DOTweenDriver>();
			}
		}
	}

	internal sealed class DOTweenDriver : MonoBehaviour
	{
		private void Update()
		{
			float dt = Time.deltaTime, unscaledDt = Time.unscaledDeltaTime;
			// Tweens made during this pass start on the next frame.
			foreach (Tween t in TweenManager.live.ToArray())
			{
				if (t.killed)
				{
					continue;
				}
				try
				{
					t.Tick(t.unscaled ? unscaledDt : dt);
				}
				catch (Exception e)
				{
					Debug.LogError(e);
				}
			}
		}
	}
}
