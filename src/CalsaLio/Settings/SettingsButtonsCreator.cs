/*
 * On Awake, instantiates every listed prefab as a child of this object in list order, so their
 * sibling order follows the list.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Settings
{
    public class SettingsButtonsCreator : MonoBehaviour
    {
        [SerializeField]
        private List<Transform> buttonsPrefabs;

        private void Awake()
        {
            foreach (var prefab in buttonsPrefabs)
            {
                Instantiate(prefab, transform);
            }
        }
    }
}
