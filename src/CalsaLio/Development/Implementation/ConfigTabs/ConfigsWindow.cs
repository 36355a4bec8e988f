/*
 * Lists every loaded config as a header button followed by its pretty-printed JSON, split into
 * pooled text blocks. PopulateConfigs first returns all pooled buttons and texts, so each call
 * replaces what was shown before.
 */
using System.Collections.Generic;
using CalsaLio.Config;
using UnityEngine;
using UnityEngine.UI;

namespace CalsaLio.Development.Implementation.ConfigTabs
{
	public class ConfigsWindow : MonoBehaviour
	{
		private const int MAX_TEXT_LENGHT = 10000;

		[SerializeField] private Text lastFetchText = null;
		[SerializeField] private ConfigButtonsPool buttonsPool = null;
		[SerializeField] private UITextsPool textsPool = null;
		
		public void Show()
		{
			gameObject.SetActive(true);
		}

		public void PopulateConfigs(IEnumerable<AbstractConfig> configs)
		{
			RemoveOldData();
			
			foreach (AbstractConfig config in configs)
			{
				var button = buttonsPool.GetInstance();
				var texts = CreateTexts(config);
				button.Init(config.ConfigID, texts);
			}
		}

		public void SetLastFetch(string time)
		{
			lastFetchText.text = "Last fetch: " + time;
		}

		private List<Text> CreateTexts(AbstractConfig config)
		{
			List<Text> result = new List<Text>();
			string configString = JsonUtility.ToJson(config, true);

			// A block ends at the first newline at or after 10000 characters, or at exactly 10000
			// if there is none. For example, 25000 characters with newlines at 10005 and 20010
			// give blocks of 10005, 10005 and 4990 characters, and the newline begins the next
			// block.
			while (configString.Length > 0)
			{
				string text;

				if (configString.Length >= MAX_TEXT_LENGHT)
				{
					var index = configString.IndexOf("\n", MAX_TEXT_LENGHT);
					if (index == -1)
					{
						index = MAX_TEXT_LENGHT;
					}

					text = configString.Substring(0, index);
				}
				else
				{
					text = configString;
				}

				// Removing exactly the taken length makes the loop always progress and end when
				// the string is empty.
				configString = configString.Remove(0, text.Length);
				var textUI = textsPool.GetInstance();
				textUI.text = text;	
				
				result.Add(textUI);
			}
			
			return result;
		}

		private void RemoveOldData()
		{
			buttonsPool.ReturnAllInstances();
			textsPool.ReturnAllInstances();
		}
	}
}
