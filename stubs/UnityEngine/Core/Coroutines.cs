// Stand-in for the Unity engine: coroutines and the yield instructions the code uses.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class WaitForFixedUpdate : YieldInstruction { }

	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current => null;
		public bool MoveNext() => keepWaiting;
		public virtual void Reset() { }
	}

	public class WaitForSecondsRealtime : CustomYieldInstruction
	{
		private readonly float until;
		public WaitForSecondsRealtime(float time) { until = Time.realtimeSinceStartup + time; }
		public override bool keepWaiting => Time.realtimeSinceStartup < until;
	}

	public sealed class WaitUntil : CustomYieldInstruction
	{
		private readonly Func<bool> predicate;
		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting => !predicate();
	}

	public sealed class WaitWhile : CustomYieldInstruction
	{
		private readonly Func<bool> predicate;
		public WaitWhile(Func<bool> predicate) { this.predicate = predicate; }
		public override bool keepWaiting => predicate();
	}

	public class AsyncOperation : YieldInstruction
	{
		private Action<AsyncOperation> completedHandlers;
		public bool isDone { get; private set; }
		/// <summary>
		/// Progress is only ever 0 or 1 here, whereas Unity reports fractional progress while the
		/// operation runs.
		/// </summary>
		public float progress => isDone ? 1f : 0f;
		public bool allowSceneActivation { get; set; } = true;
		public int priority { get; set; }

		public event Action<AsyncOperation> completed
		{
			add
			{
				if (isDone) value(this);
				else completedHandlers += value;
			}
			remove { completedHandlers -= value; }
		}

		internal void Complete()
		{
			isDone = true;
			completedHandlers?.Invoke(this);
		}
	}

	public sealed class Coroutine : YieldInstruction
	{
		private static readonly List<Coroutine> running = new List<Coroutine>();
		private readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		private readonly MonoBehaviour owner;
		private object waitingFor;
		private float resumeTime;
		private int yieldFrame;
		internal string methodName;
		internal bool finished;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			Routine = routine;
			stack.Push(routine);
			running.Add(this);
		}

		internal IEnumerator Routine { get; }

		internal void Stop()
		{
			finished = true;
			running.Remove(this);
			owner.coroutines.Remove(this);
		}

		internal void Advance()
		{
			while (!finished)
			{
				IEnumerator top = stack.Peek();
				bool moved;
				try
				{
					moved = top.MoveNext();
				}
				catch (Exception e)
				{
					Debug.LogException(e);
					Stop();
					return;
				}
				if (finished) return;
				if (!moved)
				{
					stack.Pop();
					if (stack.Count == 0)
					{
						Stop();
						return;
					}
					continue;
				}
				object instruction = top.Current;
				if (instruction is IEnumerator nested && !(instruction is CustomYieldInstruction))
				{
					stack.Push(nested);
					continue;
				}
				waitingFor = instruction;
				yieldFrame = Time.frameCount;
				if (instruction is WaitForSeconds wait) resumeTime = Time.time + wait.seconds;
				return;
			}
		}

		private bool Ready(bool endOfFrame)
		{
			switch (waitingFor)
			{
				case WaitForEndOfFrame _: return endOfFrame;
				case WaitForSeconds _: return !endOfFrame && Time.time >= resumeTime;
				case CustomYieldInstruction custom: return !endOfFrame && !custom.keepWaiting;
				case Coroutine other: return !endOfFrame && other.finished;
				case AsyncOperation operation: return !endOfFrame && operation.isDone;
				// WaitForFixedUpdate has no case of its own, so it ends up here and resumes on the
				// next frame's update like a null yield, whereas Unity resumes it after
				// FixedUpdate.
				default: return !endOfFrame && Time.frameCount > yieldFrame;
			}
		}

		/// <summary>Resumes every coroutine whose wait is over, in the update or end-of-frame phase.</summary>
		internal static void ResumeAll(bool endOfFrame)
		{
			foreach (Coroutine coroutine in running.ToArray())
			{
				if (coroutine.finished) continue;
				if (coroutine.owner.destroyed || !coroutine.owner.gameObject.activeInHierarchy)
				{
					coroutine.Stop();
					continue;
				}
				if (coroutine.Ready(endOfFrame)) coroutine.Advance();
			}
		}
	}
}
