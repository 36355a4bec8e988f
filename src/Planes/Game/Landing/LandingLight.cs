/*
 * Switches all child objects of one light on or off together. The children are collected once in
 * Awake, so children added later are not switched.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Planes.Game.Landing
{
    public class LandingLight : MonoBehaviour
    {
        private readonly List<GameObject> lightComponents = new List<GameObject>();

        private void Awake()
        {
            lightComponents.Clear();

            for (int i = 0; i < transform.childCount; i++)
                lightComponents.Add(transform.GetChild(i).gameObject);
        }

        public void TurnOn()
            => SetActive(true);

        public void TurnOff()
            => SetActive(false);

        private void SetActive(bool isActive)
        {
            for (int i = 0; i < lightComponents.Count; i++)
                lightComponents[i].SetActive(isActive);
        }
    }
}
