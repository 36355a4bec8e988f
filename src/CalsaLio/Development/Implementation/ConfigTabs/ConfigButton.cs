/*
 * Collapsible header for one config in the configs window. Init stores the config name and its
 * text blocks, wires clicks to toggle them, and starts collapsed.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Development.Implementation.ConfigTabs
{
	[RequireComponent(typeof(Button))]
	public class ConfigButton : MonoBehaviour
	{
		private bool visible;
		private string configName;
		private List<Text> texts = new List<Text>();

		public void Init(string name, List<Text> texts)
		{
			this.texts = texts;
			configName = name;
			var button = GetComponent<Button>();
			// Pooled buttons are initialised again on reuse; clearing the listeners keeps one
			// click from toggling several times.
			button.onClick.RemoveAllListeners();
			button.onClick.AddListener(ToggleTexts);
			SetTextEnabled(false);
		}

		private void ToggleTexts()
		{
			SetTextEnabled(!visible);
		}

		private void SetTextEnabled(bool value)
		{
			visible = value;
			// The arrow suffix shows the state: a square when expanded, a down arrow when
			// collapsed.
			GetComponentInChildren<Text>().text = configName + (visible ? " ■" : " ▼");
			
			foreach (Text text in texts)
			{
				text.gameObject.SetActive(visible);
			}
			// The layout is rebuilt at once so that siblings move as soon as the texts appear or
			// vanish.
			LayoutRebuilder.ForceRebuildLayoutImmediate((RectTransform)transform.parent);
		}
	}
}
