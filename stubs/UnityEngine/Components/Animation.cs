// Stand-in for the UnityEngine animation components (Animator, StateMachineBehaviour, Animation,
// AnimationState, AnimationClip): nothing is animated. The Animator has no state machine: a
// trigger ends the current state, calling OnStateExit on its state behaviours (deferred to the
// next enable while the Animator is inactive). Animation plays its clip until stopped.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum WrapMode
	{
		Default = 0,
		Once = 1,
		Loop = 2,
		PingPong = 4,
		ClampForever = 8
	}

	public struct AnimatorStateInfo
	{
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}
	}

	public class Animator : Behaviour
	{
		// The behaviours on the current state.
		public List<StateMachineBehaviour> behaviours = new List<StateMachineBehaviour>();

		[SerializeField]
		private float playbackSpeed = 1f;

		private bool triggerPending;

		public float speed
		{
			get { return playbackSpeed; }
			set { playbackSpeed = value; }
		}

		public void SetTrigger(string name)
		{
			triggerPending = true;
			if (isActiveAndEnabled)
			{
				ExitState();
			}
		}

		internal override void OnEngineEnable()
		{
			base.OnEngineEnable();
			if (triggerPending)
			{
				ExitState();
			}
		}

		private void ExitState()
		{
			triggerPending = false;
			foreach (StateMachineBehaviour behaviour in behaviours.ToArray())
			{
				if (behaviour != null)
				{
					behaviour.OnStateExit(this, new AnimatorStateInfo(), 0);
				}
			}
		}
	}

	public class AnimationClip : Object
	{
		[SerializeField]
		private float clipLength;
		[SerializeField]
		private WrapMode clipWrapMode;

		public float length => clipLength;

		public WrapMode wrapMode => clipWrapMode;
	}

	public class AnimationState
	{
		public float normalizedTime { get; set; }
		public WrapMode wrapMode { get; set; }
	}

	public class Animation : Behaviour
	{
		[SerializeField]
		private AnimationClip defaultClip;

		private AnimationState state;
		private bool playing;

		public AnimationClip clip
		{
			get { return defaultClip; }
			set { defaultClip = value; }
		}

		public bool isPlaying => playing && isActiveAndEnabled;

		// The state of the default clip, or null for any other name.
		public AnimationState this[string name]
		{
			get
			{
				if (defaultClip == null || defaultClip.name != name)
				{
					return null;
				}
				return state ??= new AnimationState { wrapMode = defaultClip.wrapMode };
			}
		}

		public bool Play()
		{
			if (defaultClip == null || !isActiveAndEnabled)
			{
				return false;
			}
			playing = true;
			return true;
		}

		public void Stop()
		{
			playing = false;
			if (state != null)
			{
				state.normalizedTime = 0f;
			}
		}
	}
}
