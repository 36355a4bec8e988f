using System;
using UnityEngine;

namespace CalsaLio.Utils.MinMaxRange
{
    /// <summary>
    /// An int range set in data; both ends can be drawn.
    /// </summary>
    [Serializable]
    public struct MinMaxInt
    {
        [SerializeField]
        private int min;
        [SerializeField]
        private int max;

        public int GetRandomValue()
        {
            return UnityEngine.Random.Range(min, max + 1);
        }
    }
}
