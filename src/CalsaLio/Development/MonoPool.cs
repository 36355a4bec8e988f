using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Development
{
    /// <summary>
    /// Reusable instances of one prefab under a container: GetInstance takes one not handed out
    /// since the last ReturnAllInstances or makes a new one, and ReturnAllInstances deactivates
    /// them all.
    /// </summary>
    public class MonoPool<T> : MonoBehaviour where T : Component
    {
        [SerializeField] private T prefab = null;
        [SerializeField] private Transform container = null;

        private readonly List<T> instances = new List<T>();
        private int used;

        public T GetInstance()
        {
            T instance = used < instances.Count ? instances[used] : null;
            if (instance == null)
            {
                instance = Instantiate(prefab, container);
                instances.Add(instance);
            }
            used++;
            instance.gameObject.SetActive(true);
            return instance;
        }

        public void ReturnAllInstances()
        {
            used = 0;
            foreach (T instance in instances)
            {
                instance.gameObject.SetActive(false);
            }
        }
    }
}
