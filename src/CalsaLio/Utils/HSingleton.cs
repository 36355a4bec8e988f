using UnityEngine;

namespace CalsaLio.Utils
{
    /// <summary>
    /// One instance of T, found in the loaded scenes or made on first use and kept across scene loads.
    /// </summary>
    public abstract class HSingleton<T> : MonoBehaviour where T : MonoBehaviour
    {
        private static T instance;

        public static T Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<T>();
                }

                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                    DontDestroyOnLoad(instance.gameObject);
                }

                return instance;
            }
        }
    }
}
