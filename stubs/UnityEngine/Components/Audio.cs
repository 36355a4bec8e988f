// Stand-in for the UnityEngine audio types (AudioSource, AudioClip, UnityEngine.Audio mixer assets):
// nothing is heard. A source plays its clip on unscaled time, at its pitch, until the clip's
// length runs out (forever when looping or when the clip has no length); Pause freezes the play
// position.
using System;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		[SerializeField]
		private float clipLength;

		public float length => clipLength;
	}

	public class AudioSource : Behaviour
	{
		[SerializeField]
		private AudioClip audioClip;
		[SerializeField]
		private float sourceVolume = 1f;
		[SerializeField]
		private float sourcePitch = 1f;
		[SerializeField]
		private bool looping;
		[SerializeField]
		private Audio.AudioMixerGroup mixerGroup;

		private bool playing;
		private bool paused;
		private float position;
		private float resumedAt;

		public AudioClip clip
		{
			get { return audioClip; }
			set { audioClip = value; }
		}

		public float volume
		{
			get { return sourceVolume; }
			set { sourceVolume = Mathf.Clamp01(value); }
		}

		public float pitch
		{
			get { return sourcePitch; }
			set
			{
				position = Position;
				resumedAt = Time.unscaledTime;
				sourcePitch = value;
			}
		}

		public bool loop
		{
			get { return looping; }
			set { looping = value; }
		}

		public Audio.AudioMixerGroup outputAudioMixerGroup
		{
			get { return mixerGroup; }
			set { mixerGroup = value; }
		}

		public bool isPlaying
		{
			get
			{
				if (!isActiveAndEnabled)
				{
					return false;
				}
				bool endless = looping || audioClip == null || audioClip.length <= 0f;
				return playing && !paused && audioClip != null && (endless || Position < audioClip.length);
			}
		}

		private float Position => position + (playing && !paused ? (Time.unscaledTime - resumedAt) * Math.Abs(sourcePitch) : 0f);

		// Resumes a paused source; otherwise starts the clip from the beginning.
		public void Play()
		{
			if (!(playing && paused))
			{
				position = 0f;
			}
			playing = true;
			paused = false;
			resumedAt = Time.unscaledTime;
		}

		// Starts the clip from the beginning once the delay (in seconds) has passed.
		public void PlayDelayed(float delay)
		{
			Play();
			position = -delay * Math.Abs(sourcePitch);
		}

		public void Pause()
		{
			position = Position;
			paused = true;
		}

		public void Stop()
		{
			playing = false;
			paused = false;
			position = 0f;
		}
	}
}

namespace UnityEngine.Audio
{
	public class AudioMixerGroup : Object
	{
	}

	public class AudioMixerSnapshot : Object
	{
		// Mixing is not simulated (nothing is heard), so the blend has no effect.
		public void TransitionTo(float timeToReach)
		{
		}
	}
}
