using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Development
{
    /// <summary>
    /// Reusable instances of one prefab under a container: GetInstance takes an inactive one or
    /// makes a new one, and ReturnAllInstances deactivates them all.
    /// </summary>
    public class MonoPool<T> : MonoBehaviour where T : Component
    {
        [SerializeField] private T prefab = null;
        [SerializeField] private Transform container = null;

        private readonly List<T> instances = new List<T>();

        public T GetInstance()
        {
            T instance = instances.Find(i => !i.gameObject.activeSelf);
            if (instance == null)
            {
                instance = Instantiate(prefab, container);
                instances.Add(instance);
            }
            instance.gameObject.SetActive(true);
            return instance;
        }

        public void ReturnAllInstances()
        {
            foreach (T instance in instances)
            {
                instance.gameObject.SetActive(false);
            }
        }
    }
}
