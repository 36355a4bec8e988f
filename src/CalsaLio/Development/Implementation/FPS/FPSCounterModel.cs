/*
 * Measures a smoothed frame rate in a coroutine that the constructor starts and that runs every
 * frame for the life of the app. Each frame adds an instant rate to a running sum, and FPS becomes
 * the average each time half a second of unscaled time passes.
 */
using System.Collections;
using UnityEngine;
using CalsaLio.Utils;
using JetBrains.Annotations;

namespace CalsaLio.Development.Implementation.FPS
{
	[UsedImplicitly]
	public class FPSCounterModel : IFPSCounterModel
	{
		private const float UPDATE_INTERVAL = 0.5f;
		private float accum = 0.0f;
		private int frames;
		private float timeLeft;

		public FPSCounterModel()
		{
			timeLeft = UPDATE_INTERVAL;
			CoroutineManager.StartCoroutine(CountCoroutine());
		}

		public float FPS { get; private set; }
		
		private IEnumerator CountCoroutine()
		{
			while (true)
			{
				CountFPS();
				yield return null;
			}
		}
		
		private void CountFPS()
		{
			timeLeft -= Time.unscaledDeltaTime;

			// The unscaled deltaTime gives the real rate, also while the time scale is 0, capped at
			// targetFrameRate when one is set. A deltaTime of 0.02 gives 50, or 30 with a target
			// of 30.
			var fps = Application.targetFrameRate > 0
				? Mathf.Min(Application.targetFrameRate, 1f / Time.unscaledDeltaTime)
				: 1f / Time.unscaledDeltaTime;
			accum += fps;
			++frames;
			
	
			// Interval ended - update FPS and start new interval
			if (timeLeft <= 0.0)
			{
				FPS = accum / frames;
				timeLeft = UPDATE_INTERVAL;
				accum = 0.0f;
				frames = 0;
			}
		}
	}
}
