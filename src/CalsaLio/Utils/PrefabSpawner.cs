using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CalsaLio.Utils
{
    /// <summary>
    /// A prefab set in data, instantiated under its parent on first use as a T.
    /// </summary>
    [Serializable]
    public class PrefabSpawner<T> where T : Object
    {
        [SerializeField]
        private T prefab;
        [SerializeField]
        private Transform parent;

        private T instance;

        public static implicit operator T(PrefabSpawner<T> spawner)
        {
            if (spawner.instance == null)
            {
                spawner.instance = Object.Instantiate(spawner.prefab, spawner.parent);
            }

            return spawner.instance;
        }
    }
}
