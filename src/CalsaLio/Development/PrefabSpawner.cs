using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CalsaLio.Development
{
    /// <summary>
    /// A prefab that is instantiated under its parent the first time it is used as T; later uses
    /// get that instance.
    /// </summary>
    [Serializable]
    public class PrefabSpawner<T> where T : Component
    {
        [SerializeField] private T prefab = null;
        [SerializeField] private Transform parent = null;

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
