// Stand-in for DOTween (DG.Tweening): the DOTween/DOVirtual statics and the settings and control
// extensions src calls; control calls on null, killed or nested tweens do nothing, like DOTween.
using System;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
	public static class DOTween
	{
		public static Sequence Sequence() => new Sequence();

		public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
			=> ShortcutExtensions.Fade(null, () => getter(), c => setter(c), endValue, duration);

		public static int Kill(object targetOrId, bool complete = false)
		{
			int count = 0;
			foreach (Tween t in TweenManager.live.ToArray())
			{
				if (Matches(t, targetOrId))
				{
					t.Kill(complete);
					count++;
				}
			}
			return count;
		}

		public static bool IsTweening(object targetOrId) => TweenManager.live.Exists(t => Matches(t, targetOrId));

		internal static int Each(object targetOrId, Action<Tween> action)
		{
			int count = 0;
			foreach (Tween t in TweenManager.live.ToArray())
			{
				if (!t.killed && Matches(t, targetOrId))
				{
					action(t);
					count++;
				}
			}
			return count;
		}

		private static bool Matches(Tween t, object o) => o != null && (ReferenceEquals(t.target, o) || t.id != null && o.Equals(t.id));
	}

	public static class DOVirtual
	{
		/// <summary>
		/// The wait is a start delay here, which Duration leaves out, whereas DOTween's own
		/// DelayedCall appends it as an interval inside the sequence, so the real Duration counts
		/// it.
		/// </summary>
		public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
			=> DOTween.Sequence().SetDelay(delay).OnComplete(callback).SetUpdate(ignoreTimeScale);
	}

	public static class TweenSettingsExtensions
	{
		private static T With<T>(T t, Action<T> set) where T : Tween
		{
			if (t != null)
			{
				set(t);
			}
			return t;
		}

		public static T SetDelay<T>(this T t, float delay) where T : Tween => With(t, x => x.delay = delay);

		public static T SetEase<T>(this T t, Ease ease) where T : Tween => t.SetEase(ease, 1.70158f);

		public static T SetEase<T>(this T t, Ease ease, float overshoot) where T : Tween => With(t, x =>
		{
			x.ease = ease;
			x.overshoot = overshoot;
		});

		// Only Flash takes these here: amplitude is the flash count; period (ease power) is not modelled.
		public static T SetEase<T>(this T t, Ease ease, float amplitude, float period) where T : Tween => t.SetEase(ease, amplitude);

		public static T SetLoops<T>(this T t, int loops) where T : Tween => With(t, x => x.loops = loops);

		public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween => With(t, x => x.loopType = loopType).SetLoops(loops);

		public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween => With(t, x => x.unscaled = isIndependentUpdate);

		public static T SetId<T>(this T t, object id) where T : Tween => With(t, x => x.id = id);

		public static T OnStart<T>(this T t, TweenCallback action) where T : Tween => With(t, x => x.onStart = action);

		public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween => With(t, x => x.onComplete = action);

		public static T OnKill<T>(this T t, TweenCallback action) where T : Tween => With(t, x => x.onKill = action);

		// Sets the target to the given value now and tweens back to the value it had.
		public static T From<T>(this T t) where T : Tweener
		{
			if (t != null && !t.started)
			{
				t.SetFrom();
			}
			return t;
		}
	}

	public static class TweenExtensions
	{
		private static bool Controllable(Tween t) => t != null && !t.killed && t.parent == null;

		public static void Complete(this Tween t)
		{
			if (Controllable(t))
			{
				t.Complete();
			}
		}

		public static void Kill(this Tween t, bool complete = false)
		{
			if (Controllable(t))
			{
				if (complete)
				{
					t.Complete();
				}
				t.Kill();
			}
		}

		public static T Play<T>(this T t) where T : Tween
		{
			if (Controllable(t))
			{
				t.playing = true;
			}
			return t;
		}

		public static T Pause<T>(this T t) where T : Tween
		{
			if (Controllable(t))
			{
				t.playing = false;
			}
			return t;
		}

		// Delays excluded, as in DOTween; 0 for a killed tween.
		public static float Duration(this Tween t, bool includeLoops = true)
		{
			if (t == null || t.killed)
			{
				return 0;
			}
			return includeLoops ? t.loops < 0 ? float.PositiveInfinity : t.Length * Math.Max(t.loops, 1) : t.Length;
		}
	}
}
