// The typed commands: tap NAME, type NAME TEXT, drag X Y X Y ..., key NAME, wait SECONDS, load SCENE, screen, quit.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Vectrosity;

namespace Host
{
	public class Commands
	{
		private readonly TextWriter output;

		public Commands(TextWriter output)
		{
			this.output = output;
		}

		/// <summary>Runs one command line; false when the program is to stop.</summary>
		public bool Execute(string line)
		{
			string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0) return true;
			switch (words[0])
			{
				case "tap": Tap(string.Join(" ", words.Skip(1))); break;
				case "type": Type(words[1], string.Join(" ", words.Skip(2))); break;
				case "drag": Drag(Points(words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray())); break;
				case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); break;
				case "wait": EngineLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
				case "load": SceneManager.LoadScene(string.Join(" ", words.Skip(1))); EngineLoop.Step(); break;
				case "screen": Screen(); break;
				case "quit": return false;
				default: output.WriteLine("unknown command: " + words[0]); break;
			}
			return !Application.QuitRequested;
		}

		/// <summary>Presses and releases the active, interactable button or toggle of that name.</summary>
		public void Tap(string name)
		{
			Selectable target = UnityEngine.Object.FindObjectsOfType<Selectable>()
				.FirstOrDefault(s => s.name == name && s.interactable);
			if (target == null)
			{
				output.WriteLine("no active button named " + name);
				return;
			}
			var data = new PointerEventData(EventSystem.current);
			foreach (var handler in target.GetComponents<IPointerDownHandler>()) handler.OnPointerDown(data);
			foreach (var handler in target.GetComponents<IPointerUpHandler>()) handler.OnPointerUp(data);
			foreach (var handler in target.GetComponents<IPointerClickHandler>()) handler.OnPointerClick(data);
			EngineLoop.Step();
		}

		/// <summary>Sets the text of the active, interactable input field of that name and ends the
		/// edit, as a user's typing does.</summary>
		public void Type(string name, string text)
		{
			InputField target = UnityEngine.Object.FindObjectsOfType<InputField>()
				.FirstOrDefault(f => f.name == name && f.interactable);
			if (target == null)
			{
				output.WriteLine("no active input field named " + name);
				return;
			}
			target.text = text;
			target.onEndEdit.Invoke(target.text);
			EngineLoop.Step();
		}

		/// <summary>One touch along the given screen points, a point a frame, with a pointer down
		/// on the first point and a pointer up on the last to the handler under the first, as the
		/// event system delivers them.</summary>
		public void Drag(params Vector2[] points)
		{
			var data = new PointerEventData(EventSystem.current);
			GameObject target = null;
			for (int i = 0; i < points.Length; i++)
			{
				InputFeed.Touch(points[i], i == 0 ? TouchPhase.Began : i == points.Length - 1 ? TouchPhase.Ended : TouchPhase.Moved);
				EngineLoop.Step();
				if (i == 0) target = PointerTarget(points[0]);
				if (target == null) continue;
				if (i == 0) foreach (var handler in target.GetComponents<IPointerDownHandler>()) handler.OnPointerDown(data);
				if (i == points.Length - 1) foreach (var handler in target.GetComponents<IPointerUpHandler>()) handler.OnPointerUp(data);
			}
			InputFeed.ClearTouches();
			EngineLoop.Step();
		}

		/// <summary>The topmost active pointer-down handler whose rect holds the screen point: the
		/// last in the canvas drawn last, canvases taken by draw order, their elements by hierarchy.</summary>
		private static GameObject PointerTarget(Vector2 point)
		{
			GameObject target = null;
			foreach (Canvas canvas in UnityEngine.Object.FindObjectsOfType<Canvas>().Where(c => c.isActiveAndEnabled).OrderBy(c => c.renderOrder))
			{
				target = PointerTarget(canvas.transform, point) ?? target;
			}
			return target;
		}

		private static GameObject PointerTarget(Transform node, Vector2 point)
		{
			if (!node.gameObject.activeInHierarchy) return null;
			GameObject target = null;
			if (node is RectTransform rect && ScreenRect(rect).Contains(point)
				&& node.GetComponents<IPointerDownHandler>().Any(h => h is Behaviour b && b.isActiveAndEnabled))
			{
				target = node.gameObject;
			}
			foreach (Transform child in node) target = PointerTarget(child, point) ?? target;
			return target;
		}

		/// <summary>The rect in screen pixels, as a screen space canvas places it (rotation ignored).</summary>
		private static Rect ScreenRect(RectTransform rect)
		{
			Vector3 scale = rect.lossyScale;
			Rect local = rect.rect;
			return new Rect(rect.position.x + local.xMin * scale.x, rect.position.y + local.yMin * scale.y, local.width * scale.x, local.height * scale.y);
		}

		private static Vector2[] Points(float[] coordinates)
			=> Enumerable.Range(0, coordinates.Length / 2).Select(i => new Vector2(coordinates[2 * i], coordinates[2 * i + 1])).ToArray();

		public void Key(KeyCode key)
		{
			InputFeed.PressKey(key);
			EngineLoop.Step();
			EngineLoop.Step();
		}

		/// <summary>Prints the active objects of every loaded scene, with the texts they show and,
		/// for objects of the game world, the screen point they are at.</summary>
		public void Screen()
		{
			foreach (GameObject root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null).Select(t => t.gameObject))
			{
				Print(root.transform, 0);
			}
		}

		private void Print(Transform transform, int depth)
		{
			if (!transform.gameObject.activeInHierarchy) return;
			string text = transform.GetComponent<Text>()?.text ?? transform.GetComponent<TMP_Text>()?.text ?? transform.GetComponent<InputField>()?.text;
			string at = transform is RectTransform || Camera.main == null ? "" : " @" + (Vector2)Camera.main.WorldToScreenPoint(transform.position);
			string size = transform.GetComponent<LayoutElement>() is LayoutElement layout ? " minHeight " + layout.minHeight : "";
			if (transform.GetComponent<VectorObject2D>() is VectorObject2D line) size += " " + (line.vectorLine.points2?.Count ?? line.vectorLine.points3.Count) + " points";
			output.WriteLine(new string(' ', depth * 2) + transform.name + at + size + (text == null ? "" : ": \"" + text + "\""));
			foreach (Transform child in transform) Print(child, depth + 1);
		}
	}
}
