/*
 * Spawns redirect link buttons under its own transform and keeps them in a list. It shows or hides
 * the whole panel together with every spawned button.
 */
using System.Collections.Generic;
using UnityEngine;
using strange.extensions.mediation.impl;

namespace CalsaLio.GameplayUI.RedirectLinks
{
    public class RedirectLinksView : View
    {
        [SerializeField]
        private RedirectLinkButton buttonPrefab;

        /// <summary>
        /// Holds every button created by AddButton, each of which is also a child of this object.
        /// </summary>
        private readonly List<RedirectLinkButton> buttonsSpawned = new List<RedirectLinkButton>();
        
        public void AddButton(RedirectLinkData data)
        {
            RedirectLinkButton buttonInstance = Instantiate(buttonPrefab, transform);
            buttonInstance.Prepare(data);
            buttonsSpawned.Add(buttonInstance);
        }

        public void Show()
        {
            gameObject.SetActive(true);
            for (int i = 0; i < buttonsSpawned.Count; ++i)
            {
                buttonsSpawned[i].Show(0f);
            }
        }

        /// <summary>
        /// Each button is hidden first, then the panel object is deactivated.
        /// </summary>
        public void Hide()
        {
            foreach (RedirectLinkButton button in buttonsSpawned)
            {
                button.Hide(false);
            }
            gameObject.SetActive(false);
        }
    }
}
