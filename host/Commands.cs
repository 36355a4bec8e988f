// The typed commands: tap NAME, drag X Y X Y ..., key NAME, wait SECONDS, screen, quit.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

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
				case "drag": Drag(words.Skip(1).Select(w => float.Parse(w, CultureInfo.InvariantCulture)).ToArray()); break;
				case "key": Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); break;
				case "wait": EngineLoop.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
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

		/// <summary>One touch along the given screen points, a point a frame.</summary>
		public void Drag(float[] coordinates)
		{
			int count = coordinates.Length / 2;
			for (int i = 0; i < count; i++)
			{
				var point = new Vector2(coordinates[2 * i], coordinates[2 * i + 1]);
				InputFeed.Touch(point, i == 0 ? TouchPhase.Began : i == count - 1 ? TouchPhase.Ended : TouchPhase.Moved);
				EngineLoop.Step();
			}
			InputFeed.ClearTouches();
			EngineLoop.Step();
		}

		public void Key(KeyCode key)
		{
			InputFeed.PressKey(key);
			EngineLoop.Step();
			EngineLoop.Step();
		}

		/// <summary>Prints the active objects of every loaded scene, with the texts they show.</summary>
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
			string text = transform.GetComponent<Text>()?.text ?? transform.GetComponent<TMP_Text>()?.text;
			output.WriteLine(new string(' ', depth * 2) + transform.name + (text == null ? "" : ": \"" + text + "\""));
			foreach (Transform child in transform) Print(child, depth + 1);
		}
	}
}
