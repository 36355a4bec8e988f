/*
 * Counts unscaled time passed against a fixed continue duration, so the countdown runs at zero
 * time scale.
 */
using UnityEngine;

namespace CalsaLio.GameplayUI.Continue
{
	public struct ContinueProgress
	{
		private readonly float continueDuration;

		public float TimePassed { get; private set; }

		public float TimeLeft => continueDuration - TimePassed;
		/// <summary>
		/// With duration 5 and 2 s passed this is 0.6; after 6 s it would be -0.2 and is clamped to
		/// 0.
		/// </summary>
		public float CountdownPercent => Mathf.Max(TimeLeft / continueDuration, 0);

		public ContinueProgress(float continueDuration)
		{
			this.continueDuration = continueDuration;
			TimePassed = 0;
		}

		public void UpdateTimePassed()
		{
			TimePassed += Time.unscaledDeltaTime;
		}

		public void Reset()
		{
			TimePassed = 0;
		}
	}
}
