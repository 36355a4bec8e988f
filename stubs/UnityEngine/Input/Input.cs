// Stand-in for UnityEngine.Input (touches, mouse, keys), Touch, TouchPhase and KeyCode. The host
// feeds events through InputFeed; EngineLoop calls Input.BeginFrame to make them this frame's state.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public int fingerId;
		public Vector2 position;
		public Vector2 deltaPosition;
		public TouchPhase phase;
	}

	public enum KeyCode
	{
		None = 0,
		Backspace = 8,
		Tab = 9,
		Return = 13,
		Escape = 27,
		Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		UpArrow = 273, DownArrow, RightArrow, LeftArrow
	}

	public static class Input
	{
		private static readonly List<Touch> touchList = new List<Touch>();
		private static readonly bool[] held = new bool[3], wasHeld = new bool[3];
		private static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
		private static readonly List<KeyCode> releaseNext = new List<KeyCode>();
		private static bool mirroring;

		internal static readonly Dictionary<int, Touch> pendingTouches = new Dictionary<int, Touch>();
		internal static readonly List<KeyCode> pendingKeys = new List<KeyCode>();
		internal static Vector2? pendingMouse;
		internal static bool pendingHeld;

		public static bool multiTouchEnabled { get; set; } = true;
		public static Vector3 mousePosition { get; private set; }

		public static Touch[] touches => (multiTouchEnabled ? touchList : touchList.Take(1)).ToArray();
		public static int touchCount => multiTouchEnabled ? touchList.Count : System.Math.Min(1, touchList.Count);
		public static Touch GetTouch(int index) => touches[index];

		public static bool GetMouseButton(int button) => held[button];
		public static bool GetMouseButtonDown(int button) => held[button] && !wasHeld[button];
		public static bool GetMouseButtonUp(int button) => !held[button] && wasHeld[button];

		public static bool GetKey(KeyCode key) => keysHeld.Contains(key);
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetKeyUp(KeyCode key) => keysUp.Contains(key);

		internal static void ClearTouches()
		{
			touchList.Clear();
			pendingTouches.Clear();
		}

		/// <summary>Makes what was fed since the last frame this frame's state.</summary>
		internal static void BeginFrame()
		{
			touchList.RemoveAll(t => t.phase == TouchPhase.Ended || t.phase == TouchPhase.Canceled);
			for (var i = 0; i < touchList.Count; i++)
				touchList[i] = new Touch { fingerId = touchList[i].fingerId, position = touchList[i].position, phase = TouchPhase.Stationary };
			foreach (var fed in pendingTouches.Values)
			{
				var t = fed;
				var i = touchList.FindIndex(o => o.fingerId == t.fingerId);
				if (i < 0)
					touchList.Add(t);
				else
				{
					t.deltaPosition = t.position - touchList[i].position;
					touchList[i] = t;
				}
			}
			pendingTouches.Clear();

			held.CopyTo(wasHeld, 0);
			if (pendingMouse.HasValue)
			{
				mousePosition = pendingMouse.Value;
				held[0] = pendingHeld;
				pendingMouse = null;
				mirroring = false;
			}
			else if (touchList.Count > 0)
			{
				// Like Unity on mobile, the first touch also drives the mouse (button 0).
				mousePosition = touchList[0].position;
				held[0] = touchList[0].phase != TouchPhase.Ended && touchList[0].phase != TouchPhase.Canceled;
				mirroring = true;
			}
			else if (mirroring)
			{
				held[0] = mirroring = false;
			}

			keysDown.Clear();
			keysUp.Clear();
			foreach (var key in releaseNext)
			{
				keysHeld.Remove(key);
				keysUp.Add(key);
			}
			releaseNext.Clear();
			foreach (var key in pendingKeys)
			{
				keysHeld.Add(key);
				keysDown.Add(key);
				releaseNext.Add(key);
			}
			pendingKeys.Clear();
		}
	}

	/// <summary>Host-facing input: what is fed here becomes Input's state at the next frame.</summary>
	public static class InputFeed
	{
		/// <summary>Sets the touch of this finger for the next frame. A touch not fed again stays
		/// Stationary; an Ended or Canceled one is gone the frame after.</summary>
		public static void Touch(Vector2 position, TouchPhase phase, int fingerId = 0)
			=> Input.pendingTouches[fingerId] = new Touch { fingerId = fingerId, position = position, phase = phase };

		/// <summary>Removes every touch at once.</summary>
		public static void ClearTouches() => Input.ClearTouches();

		/// <summary>Moves the mouse and sets button 0 for the next frame (Down and Up follow from the change).</summary>
		public static void Mouse(Vector2 position, bool held)
		{
			Input.pendingMouse = position;
			Input.pendingHeld = held;
		}

		/// <summary>The key is down on the next frame and up the frame after.</summary>
		public static void PressKey(KeyCode key) => Input.pendingKeys.Add(key);
	}
}
