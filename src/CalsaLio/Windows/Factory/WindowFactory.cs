/*
 * Creates window instances from prefabs keyed by their exact component type. Awake fills the map
 * from the serialized WindowsList first and then from Window prefabs loaded from Resources, so on
 * a type clash the list's prefab is kept and an error is logged. CreateWindow instantiates the
 * prefab under the model's window parent, injects and runs the given constructor on it, and wraps
 * the result with the model so the caller can Show it later.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;
using UnityEngine;
using Object = UnityEngine.Object;

namespace CalsaLio.Windows.Factory {
    /// <summary>
    /// Responsible for instantiating windows when needed.
    /// </summary>
    public class WindowFactory : View {
        [Inject]
        private IWindowModel windowModel;
        [Inject]
        private IInjectionBinder injectionBinder;

        [SerializeField]
        private WindowsList windowsList;

        /// <summary>
        /// Keys come from GetType(), so a lookup for a base type finds only prefabs whose component
        /// is exactly that type.
        /// </summary>
        private readonly Dictionary<Type, Window> prefabTypeMap = new Dictionary<Type, Window>();

        #region Unity lifecycle

        protected override void Awake() {
            CachePrefabs(windowsList.windows);
            CachePrefabs(Resources.LoadAll<Window>(String.Empty));
            base.Awake();
        }

        private void CachePrefabs(IEnumerable<Window> prefabs) {
            foreach (Window prefab in prefabs) {
                if (prefab != null) {
                    Type type = prefab.GetType();
                    // First prefab of a type wins; later duplicates are only reported.
                    if (!prefabTypeMap.ContainsKey(type)) {
                        prefabTypeMap.Add(type, prefab);
                    }
                    else {
                        Debug.LogErrorFormat(
                            "[Windows] Window prefab of type: '{0}' already cached. Check for duplicates.", type);
                    }
                }
            }
        }

        #endregion

        public WindowFactoryData<T> CreateWindow<T>() where T : Window {
            return CreateWindow<T, NullWindowConstructor<T>>();
        }

        public WindowFactoryData<T> CreateWindow<T, U>() where T : Window where U : IWindowConstructor<T>, new() {
            return CreateWindow<T, U>(new U());
        }

        public WindowFactoryData<T> CreateWindow<T, U>(U constructor) where T : Window where U : IWindowConstructor<T> {
            Type type = typeof(T);
            T prefab = prefabTypeMap.ContainsKey(type) ? (T) prefabTypeMap[type] : null;
            // Without a prefab the instance stays null, an error is logged, and the returned data
            // holds null, whose Show then does nothing.
            T instance = prefab != null ? Object.Instantiate(prefab, windowModel.WindowsParent, false) : null;

            if (instance != null) {
                // Injection runs before Construct, so the constructor's injected members are set
                // when it configures the new, not yet shown instance.
                injectionBinder.injector.Inject(constructor, false);
                constructor.Construct(instance);
            }
            else {
                Debug.LogErrorFormat("[Windows] Window prefab of type: '{0}' not found.", type);
            }

            return new WindowFactoryData<T>(instance, windowModel);
        }
    }
}
