// Stand-in for UnityEngine.ParticleSystem: no particles are simulated, only the system's clock on
// scaled time. It emits while playing (for `duration` seconds unless looping) and stays alive
// for `startLifetime` seconds after emission ends; Pause freezes the clock; playOnAwake restarts
// it whenever the object is enabled.
using System;

namespace UnityEngine
{
	public sealed class ParticleSystem : Component
	{
		[Serializable]
		public struct MinMaxGradient
		{
			[SerializeField]
			private Color gradientColor;

			public MinMaxGradient(Color color)
			{
				gradientColor = color;
			}

			public Color color
			{
				get { return gradientColor; }
				set { gradientColor = value; }
			}
		}

		// Like Unity's, a handle: setting through a copy changes the system.
		public struct MainModule
		{
			private readonly ParticleSystem system;

			internal MainModule(ParticleSystem system)
			{
				this.system = system;
			}

			public MinMaxGradient startColor
			{
				get { return system.startColor; }
				set { system.startColor = value; }
			}
		}

		[SerializeField]
		private float duration = 5f;
		[SerializeField]
		private bool looping = true;
		[SerializeField]
		private float startLifetime = 5f;
		[SerializeField]
		private bool playOnAwake = true;
		[SerializeField]
		private MinMaxGradient startColor = new MinMaxGradient(Color.white);

		private bool started;
		private bool paused;
		private float clock;
		private float resumedAt;
		private float emissionEnd = float.PositiveInfinity;

		public MainModule main => new MainModule(this);

		private float Elapsed => clock + (started && !paused ? Time.time - resumedAt : 0f);

		private float EmissionEnd => looping ? emissionEnd : Math.Min(emissionEnd, duration);

		public void Play()
		{
			if (started && paused)
			{
				paused = false;
				resumedAt = Time.time;
			}
			else if (!started || Elapsed >= EmissionEnd)
			{
				Restart();
			}
		}

		public void Pause()
		{
			if (started && !paused)
			{
				clock = Elapsed;
				paused = true;
			}
		}

		// Ends emission; the particles already out live their lifetime.
		public void Stop()
		{
			if (started)
			{
				emissionEnd = Math.Min(emissionEnd, Elapsed);
			}
		}

		public bool IsAlive(bool withChildren)
		{
			if (!withChildren)
			{
				return IsAlive();
			}
			foreach (ParticleSystem system in GetComponentsInChildren<ParticleSystem>())
			{
				if (system.IsAlive())
				{
					return true;
				}
			}
			return false;
		}

		private bool IsAlive()
		{
			return started && Elapsed < EmissionEnd + startLifetime;
		}

		private void Restart()
		{
			started = true;
			paused = false;
			clock = 0f;
			resumedAt = Time.time;
			emissionEnd = float.PositiveInfinity;
		}

		internal override void OnEngineEnable()
		{
			base.OnEngineEnable();
			if (playOnAwake)
			{
				Restart();
			}
		}
	}
}
