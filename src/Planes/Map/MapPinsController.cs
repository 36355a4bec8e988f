/*
 * Holds the map's pins, gathered from child objects and numbered in hierarchy order. Callers can
 * find a pin by number or pick a random pin of an environment type from a lookup grouped by type.
 * It can also hide every pin or pop them all in at staggered random times.
 */
using DG.Tweening;
using Planes.Levels;
using Planes.Utilities;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Planes.Map
{
    public class MapPinsController : MonoBehaviour
    {
        [SerializeField]
        private List<MapPin> mapPins = new List<MapPin>();

        private Dictionary<EnvironmentType, List<MapPin>> mapPinDictionary;
        /// <summary>
        /// Built on first read and never rebuilt, so pins added to mapPins afterwards are missing
        /// from the type lookup.
        /// </summary>
        private Dictionary<EnvironmentType, List<MapPin>> MapPinDictionary
        {
            get
            {
                if (mapPinDictionary == null)
                {
                    GenerateMapPinDictionary();
                }
                return mapPinDictionary;
            }
        }

        private void GenerateMapPinDictionary()
        {
            mapPinDictionary = new Dictionary<EnvironmentType, List<MapPin>>();
            for (int i = 0; i < mapPins.Count; i++)
            {
                MapPin pin = mapPins[i];
                if (mapPinDictionary.ContainsKey(pin.EnviroType))
                {
                    mapPinDictionary[pin.EnviroType].Add(pin);
                }
                else
                {
                    mapPinDictionary.Add(pin.EnviroType, new List<MapPin>() { pin });
                }
            }
        }

        public MapPin GetRandomPinByType(EnvironmentType enviroType)
        {
            // Dictionary indexing throws KeyNotFoundException when no pin has the requested type.
            return MapPinDictionary[enviroType].GetRandom();
        }

        public MapPin GetPinByIdx(int index)
        {
            // List.Find returns null when no pin has that index.
            return mapPins.Find(x => x.Idx == index);
        }

        public void SetPinsInactive()
        {
            for (int i = 0; i < mapPins.Count; i++)
            {
                mapPins[i].SetAsInactivePin();
            }
        }

        public void ShowPinsRandomly()
        {
            for (int i = 0; i < mapPins.Count; i++)
            {
                mapPins[i].transform.localScale = Vector3.zero;
                // Each pin waits 0.5 to 9 s, grows from zero to full size in 0.2 s, then punches
                // 50% larger for 0.9 s with five vibrations.
                DOTween.Sequence()
                    .Append(mapPins[i].transform.DOScale(1f, 0.2f))
                    .Append(mapPins[i].transform.DOPunchScale(Vector3.one * 0.5f, 0.9f, 5))
                    .SetDelay(UnityEngine.Random.Range(0.5f, 9f));
            }
        }

        private void OnValidate()
        {
            UpdatePinsList();
        }
        [Button(ButtonSizes.Small)]
        private void UpdatePinsList()
        {
            mapPins = GetComponentsInChildren<MapPin>().ToList();
            for (int i = 0; i < mapPins.Count; i++)
            {
                mapPins[i].Idx = i;
            }
        }
    }
}
