using System.Collections.Generic;
using UnityEngine;

namespace CalsaLio.Development
{
    /// <summary>
    /// Reusable instances of one prefab under a container: GetInstance takes the next one not taken
    /// since ReturnAllInstances (a taken one may be hidden) or makes a new one, and
    /// ReturnAllInstances deactivates them all.
    /// </summary>
    public class MonoPool<T> : MonoBehaviour where T : Component
    {
        [SerializeField] private T prefab = null;
        [SerializeField] private Transform container = null;

        private readonly List<T> instances = new List<T>();
        private int taken;

        public T GetInstance()
        {
            if (taken == instances.Count)
            {
                instances.Add(Instantiate(prefab, container));
            }
            T instance = instances[taken++];
            instance.gameObject.SetActive(true);
            return instance;
        }

        public void ReturnAllInstances()
        {
            taken = 0;
            foreach (T instance in instances)
            {
                instance.gameObject.SetActive(false);
            }
        }
    }
}
