// Stand-in for the Unity engine: Time, scaled and unscaled, advanced by a fixed step per frame.
namespace UnityEngine
{
	public static class Time
	{
		private static float frameDelta;
		private static bool inFixedStep;

		public static float timeScale { get; set; } = 1f;
		public static float fixedDeltaTime { get; set; } = 0.02f;
		/// <summary>
		/// Unlike Unity, time keeps the frame value inside fixed steps, and realtimeSinceStartup
		/// follows the fed step, not the clock.
		/// </summary>
		public static float time { get; private set; }
		public static float unscaledTime { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		private static float fixedTime;
		public static int frameCount { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float deltaTime => inFixedStep ? fixedDeltaTime : frameDelta;

		internal static void BeginFrame(float step)
		{
			frameCount++;
			unscaledDeltaTime = step;
			frameDelta = step * timeScale;
			unscaledTime += step;
			realtimeSinceStartup += step;
			time += frameDelta;
		}

		internal static bool NextFixedStep()
		{
			if (timeScale <= 0f || fixedTime + fixedDeltaTime > time + 1e-5f) return false;
			fixedTime += fixedDeltaTime;
			inFixedStep = true;
			return true;
		}

		internal static void EndFixed() => inFixedStep = false;
	}
}
