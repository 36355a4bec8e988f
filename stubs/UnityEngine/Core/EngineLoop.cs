// Stand-in for the Unity engine: the frame loop the host drives (a fixed step per frame so runs
// repeat exactly), MonoBehaviour messages called by name as Unity does, the lifecycle
// (Awake, OnEnable, Start, OnDisable, OnDestroy) and deferred destruction.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class EngineLoop
	{
		private static readonly Dictionary<(Type, string), MethodInfo> messageCache = new Dictionary<(Type, string), MethodInfo>();
		private static readonly List<(Object target, float time)> pendingDestroys = new List<(Object, float)>();

		/// <summary>Seconds each frame advances the clock by.</summary>
		public static float FrameStep { get; set; } = 1f / 60f;

		/// <summary>Runs one frame: input, scene loads, fixed updates and physics, Start, Update,
		/// coroutines, LateUpdate, end of frame, then the destructions asked for.</summary>
		public static void Step()
		{
			mainThread = Thread.CurrentThread;
			Frame();
		}

		/// <summary>The thread that runs the frames: Unity's API answers on it alone.</summary>
		private static Thread mainThread;

		/// <summary>Throws, as Unity does, when the API is called off the main thread.</summary>
		internal static void CheckMainThread(string api)
		{
			if (mainThread != null && Thread.CurrentThread != mainThread)
			{
				throw new UnityException(api + " can only be called from the main thread.");
			}
		}

		private static void Frame()
		{
			Time.BeginFrame(FrameStep);
			MainThread.RunQueued();
			Input.BeginFrame();
			SceneManager.ProcessPending();
			while (Time.NextFixedStep())
			{
				Broadcast("FixedUpdate");
				Physics2D.Simulate();
			}
			Time.EndFixed();
			foreach (MonoBehaviour behaviour in ActiveBehaviours())
			{
				if (behaviour.started || !behaviour.isActiveAndEnabled) continue;
				behaviour.started = true;
				if (Call(behaviour, "Start", null) is IEnumerator routine) behaviour.StartCoroutine(routine);
			}
			Broadcast("Update");
			Coroutine.ResumeAll(false);
			Broadcast("LateUpdate");
			Coroutine.ResumeAll(true);
			RunDestroys();
		}

		/// <summary>Raised by Reset: the stand-ins drop the state they keep in statics.</summary>
		public static event Action Resetting;

		/// <summary>Starts the world anew, as a fresh start of the program would: every scene and
		/// every kept object destroyed, pending work dropped, assets to be loaded again.</summary>
		public static void Reset()
		{
			mainThread = Thread.CurrentThread;
			Resetting?.Invoke();
			SceneManager.Reset();
			pendingDestroys.Clear();
			MainThread.RunQueued();
			Resources.UnloadAll();
			Time.timeScale = 1f;
			Application.quitRequested = false;
		}

		/// <summary>Runs frames for the given number of game seconds (unscaled).</summary>
		public static void Run(float seconds)
		{
			int frames = Mathf.Max(1, Mathf.RoundToInt(seconds / FrameStep));
			for (int i = 0; i < frames && !Application.quitRequested; i++) Step();
		}

		/// <summary>Runs the tasks queued on it on the main thread at the start of the next frame
		/// (Firebase's ContinueWithOnMainThread); a plain ContinueWith runs on the thread pool, as in Unity.</summary>
		internal sealed class MainThreadScheduler : TaskScheduler
		{
			private readonly List<Task> queued = new List<Task>();

			protected override void QueueTask(Task task)
			{
				lock (queued) queued.Add(task);
			}

			protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) => TryExecuteTask(task);

			protected override IEnumerable<Task> GetScheduledTasks()
			{
				lock (queued) return queued.ToArray();
			}

			internal void RunQueued()
			{
				Task[] now;
				lock (queued)
				{
					now = queued.ToArray();
					queued.Clear();
				}
				foreach (Task task in now) TryExecuteTask(task);
			}
		}

		internal static readonly MainThreadScheduler MainThread = new MainThreadScheduler();

		private static void Broadcast(string message)
		{
			foreach (MonoBehaviour behaviour in ActiveBehaviours())
			{
				if (behaviour.isActiveAndEnabled && (behaviour.started || message == "FixedUpdate")) Invoke(behaviour, message, null);
			}
		}

		private static List<MonoBehaviour> ActiveBehaviours()
		{
			var list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.AllLoaded())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour b && b.isActiveAndEnabled) list.Add(b);
				}
			}
			return list;
		}

		internal static void ScheduleDestroy(Object target, float delay)
		{
			pendingDestroys.Add((target, Time.time + delay));
		}

		private static void RunDestroys()
		{
			foreach (var pending in pendingDestroys.ToArray())
			{
				if (pending.time > Time.time) continue;
				pendingDestroys.Remove(pending);
				Object.DestroyNow(pending.target);
			}
		}

		/// <summary>Brings every component under the object in line with its active state:
		/// Awake on first activation, then OnEnable or OnDisable as the state changed.</summary>
		internal static void Reconcile(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Component component in go.components.ToArray()) Reconcile(component);
			foreach (Transform child in go.transform.children.ToArray()) Reconcile(child.gameObject);
		}

		internal static void Reconcile(Component component)
		{
			if (component.destroyed) return;
			bool active = component.gameObject.activeInHierarchy;
			if (active && !component.awoken)
			{
				component.awoken = true;
				Invoke(component, "Awake", null);
				if (component.destroyed) return;
				active = component.gameObject.activeInHierarchy;
			}
			bool wanted = active && component.IsEnabledFlag;
			if (wanted == component.enabledState) return;
			component.enabledState = wanted;
			if (wanted)
			{
				component.OnEngineEnable();
				Invoke(component, "OnEnable", null);
			}
			else
			{
				component.OnEngineDisable();
				Invoke(component, "OnDisable", null);
				if (!active) (component as MonoBehaviour)?.StopAllCoroutines();
			}
		}

		/// <summary>Calls a message on a MonoBehaviour by name, at any access level, as Unity does;
		/// an exception is logged and the frame goes on. Returns whether a receiver was found.</summary>
		internal static bool Invoke(Component target, string message, object argument)
		{
			if (!(target is MonoBehaviour)) return false;
			MethodInfo method = Find(target.GetType(), message, argument);
			if (method == null) return false;
			Call(target, method, argument);
			return true;
		}

		internal static object Call(object target, string message, object argument)
		{
			MethodInfo method = Find(target.GetType(), message, argument);
			return method == null ? null : Call(target, method, argument);
		}

		private static object Call(object target, MethodInfo method, object argument)
		{
			try
			{
				object[] args = method.GetParameters().Length == 0 ? null : new[] { argument };
				return method.Invoke(target, args);
			}
			catch (TargetInvocationException e)
			{
				Debug.LogException(e.InnerException);
				return null;
			}
		}

		private static MethodInfo Find(Type type, string message, object argument)
		{
			var key = (type, message + "/" + argument?.GetType().FullName);
			if (messageCache.TryGetValue(key, out MethodInfo cached)) return cached;
			MethodInfo found = null;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.Where(m => m.Name == message)
					.OrderByDescending(m => m.GetParameters().Length)
					.FirstOrDefault(m => Accepts(m, argument));
			}
			messageCache[key] = found;
			return found;
		}

		private static bool Accepts(MethodInfo method, object argument)
		{
			ParameterInfo[] parameters = method.GetParameters();
			if (parameters.Length == 0) return true;
			return parameters.Length == 1 && (argument == null ? !parameters[0].ParameterType.IsValueType : parameters[0].ParameterType.IsInstanceOfType(argument));
		}
	}
}
