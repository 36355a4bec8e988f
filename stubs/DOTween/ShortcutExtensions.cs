// Stand-in for DOTween (DG.Tweening): the shortcut extensions src calls (DOFade, DOScale, DOMove,
// DORotate, DOText, DOPunchScale, DOShakeScale, ...); each tween remembers its target for DOKill & co.
using System;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		private static readonly Func<float, float, float, float> F = (a, b, f) => a + (b - a) * f;
		private static readonly Func<Vector2, Vector2, float, Vector2> V2 = (a, b, f) => a + (b - a) * f;
		private static readonly Func<Vector3, Vector3, float, Vector3> V3 = (a, b, f) => a + (b - a) * f;

		private static Tweener To<T>(object target, Func<T> get, Action<T> set, T end, float duration, Func<T, T, float, T> lerp)
			=> new Tw<T>(target, get, set, end, duration, lerp);

		private static float R(float v, bool snap) => snap ? (float)Math.Round(v) : v;

		private static Vector2 R(Vector2 v, bool snap) => new Vector2(R(v.x, snap), R(v.y, snap));

		private static Vector3 R(Vector3 v, bool snap) => new Vector3(R(v.x, snap), R(v.y, snap), R(v.z, snap));

		// Tweens the alpha alone; the colour's other channels stay live.
		internal static Tweener Fade(object target, Func<Color> get, Action<Color> set, float endValue, float duration)
			=> To(target, () => get().a, a =>
			{
				Color c = get();
				c.a = a;
				set(c);
			}, endValue, duration, F);

		public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
			=> To(target, () => target.alpha, a => target.alpha = a, endValue, duration, F);

		public static Tweener DOFade(this Graphic target, float endValue, float duration)
			=> Fade(target, () => target.color, c => target.color = c, endValue, duration);

		public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration)
			=> Fade(target, () => target.color, c => target.color = c, endValue, duration);

		public static Tweener DOFade(this AudioSource target, float endValue, float duration)
			=> To(target, () => target.volume, v => target.volume = v, endValue, duration, F);

		public static Tweener DOOrthoSize(this Camera target, float endValue, float duration)
			=> To(target, () => target.orthographicSize, v => target.orthographicSize = v, endValue, duration, F);

		public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
			=> To(target, () => target.anchoredPosition.y, y =>
			{
				Vector2 p = target.anchoredPosition;
				p.y = R(y, snapping);
				target.anchoredPosition = p;
			}, endValue, duration, F);

		public static Tweener DOAnchorMin(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
			=> To(target, () => target.anchorMin, v => target.anchorMin = R(v, snapping), endValue, duration, V2);

		public static Tweener DOAnchorMax(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
			=> To(target, () => target.anchorMax, v => target.anchorMax = R(v, snapping), endValue, duration, V2);

		public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
			=> To(target, () => target.localScale, v => target.localScale = v, endValue, duration, V3);

		public static Tweener DOScale(this Transform target, float endValue, float duration)
			=> target.DOScale(new Vector3(endValue, endValue, endValue), duration);

		public static Tweener DOScaleY(this Transform target, float endValue, float duration)
			=> To(target, () => target.localScale.y, y =>
			{
				Vector3 s = target.localScale;
				s.y = y;
				target.localScale = s;
			}, endValue, duration, F);

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
			=> To(target, () => target.position, v => target.position = R(v, snapping), endValue, duration, V3);

		public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
			=> To(target, () => target.localPosition, v => target.localPosition = R(v, snapping), endValue, duration, V3);

		public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
			=> To(target, () => target.localPosition.y, y =>
			{
				Vector3 p = target.localPosition;
				p.y = R(y, snapping);
				target.localPosition = p;
			}, endValue, duration, F);

		public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
		{
			Quaternion q0 = Quaternion.identity;
			switch (mode)
			{
				case RotateMode.WorldAxisAdd:
					return To(target, () => { q0 = target.rotation; return Vector3.zero; }, v => target.rotation = Quaternion.Euler(v) * q0, endValue, duration, V3);
				case RotateMode.LocalAxisAdd:
					return To(target, () => { q0 = target.rotation; return Vector3.zero; }, v => target.rotation = q0 * Quaternion.Euler(v), endValue, duration, V3);
				case RotateMode.Fast:
					// Each euler axis turns by its shortest signed angle.
					return To(target, () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration,
						(a, b, f) => a + new Vector3(Turn(a.x, b.x), Turn(a.y, b.y), Turn(a.z, b.z)) * f);
				default:
					return To(target, () => target.eulerAngles, v => target.rotation = Quaternion.Euler(v), endValue, duration, V3);
			}
		}

		private static float Turn(float from, float to)
		{
			float d = (to - from) % 360;
			return d > 180 ? d - 360 : d < -180 ? d + 360 : d;
		}

		// Swings towards punch and back vibrato times with decaying amplitude; elasticity scales the backswings.
		public static Tweener DOPunchScale(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1)
			=> To(target, () => target.localScale, v => target.localScale = v, punch, duration, (s, p, f) =>
			{
				f = Math.Clamp(f, 0, 1);
				float w = (float)Math.Sin(Math.PI * f * (vibrato + 1)) * (1 - f);
				return s + p * (w < 0 ? w * elasticity : w);
			}).SetEase(Ease.Linear);

		// Random per-axis offsets drawn once from UnityEngine.Random (vibrato per second, fading out if
		// asked), walked linearly and ending at the start scale. randomness is not modelled.
		public static Tweener DOShakeScale(this Transform target, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool fadeOut = true)
		{
			int n = Math.Max(2, (int)(vibrato * duration));
			var offsets = new Vector3[n + 1];
			for (int i = 1; i < n; i++)
			{
				float k = fadeOut ? 1 - (float)i / n : 1;
				offsets[i] = new Vector3(strength.x * UnityEngine.Random.Range(-1f, 1f), strength.y * UnityEngine.Random.Range(-1f, 1f), strength.z * UnityEngine.Random.Range(-1f, 1f)) * k;
			}
			return To(target, () => target.localScale, v => target.localScale = v, Vector3.zero, duration, (s, _, f) =>
			{
				float x = Math.Clamp(f, 0, 1) * n;
				int i = Math.Min((int)x, n - 1);
				return s + offsets[i] + (offsets[i + 1] - offsets[i]) * (x - i);
			}).SetEase(Ease.Linear);
		}

		// Reveals endValue character by character; rich-text tags are kept whole and not counted.
		public static Tweener DOText(this Text target, string endValue, float duration, bool richTextEnabled = true, ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
			=> To(target, () => target.text, s => target.text = s, endValue ?? "", duration,
				(a, b, f) => TextAt(a ?? "", b, f, richTextEnabled, scrambleMode, scrambleChars));

		private static string TextAt(string from, string to, float f, bool rich, ScrambleMode mode, string chars)
		{
			int length = rich ? Regex.Replace(to, "<[^>]*>", "").Length : to.Length;
			int n = Math.Clamp((int)Math.Round(length * f), 0, length);
			if (n == length)
			{
				return to;
			}
			var sb = new StringBuilder();
			for (int i = 0, seen = 0; i < to.Length && seen < n; i++)
			{
				int close = rich && to[i] == '<' ? to.IndexOf('>', i) : -1;
				if (close > 0)
				{
					sb.Append(to, i, close - i + 1);
					i = close;
					continue;
				}
				sb.Append(to[i]);
				seen++;
			}
			if (mode == ScrambleMode.None)
			{
				return n < from.Length ? sb.Append(from, n, from.Length - n).ToString() : sb.ToString();
			}
			const string upper = "ABCDEFGHIJKLMNOPQRSTUVWXYZ", lower = "abcdefghijklmnopqrstuvwxyz", digits = "0123456789";
			string set = mode switch
			{
				ScrambleMode.Uppercase => upper,
				ScrambleMode.Lowercase => lower,
				ScrambleMode.Numerals => digits,
				ScrambleMode.Custom when !string.IsNullOrEmpty(chars) => chars,
				_ => upper + lower + digits
			};
			for (int i = n; i < length; i++)
			{
				sb.Append(set[UnityEngine.Random.Range(0, set.Length)]);
			}
			return sb.ToString();
		}

		public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);

		/// <summary>
		/// Takes no withCallbacks argument, unlike DOTween's DOComplete.
		/// </summary>
		public static int DOComplete(this Component target) => DOTween.Each(target, t => t.Complete());

		public static int DOPause(this Component target) => DOTween.Each(target, t => t.playing = false);

		public static int DOPlay(this Component target) => DOTween.Each(target, t => t.playing = true);
	}
}
