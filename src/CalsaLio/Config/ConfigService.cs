/*
 * Loads every AbstractConfig asset under Resources, applies remote values to those marked remote,
 * validates each one and indexes them by concrete type. Init must run before GetConfig or
 * ResetConfigs, because both read the array and map that Init builds. Init dispatches OnChanged
 * once after the first load. When the remote service reports new values, a coroutine reapplies
 * them to each config, one per frame, and then dispatches OnChanged again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CalsaLio.Utils;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Config
{
    [UsedImplicitly]
    public class ConfigService : IConfigService
    {
        [Inject]
        private IRemoteConfigService remoteConfigService;

        /// <summary>
        /// Kept in load order. ResetConfigs and the reapply coroutine both walk this array.
        /// </summary>
        AbstractConfig[] configs;
        /// <summary>
        /// Keyed by each asset's runtime type. A config is found only when asked for by its exact
        /// type, not by a base class.
        /// </summary>
        Dictionary<Type, List<AbstractConfig>> configMap;
        [Inject]
        public OnConfigChangeSignal OnChanged { get; private set; }

        public void Init()
        {
            Debug.Log("[Config] Initializing...");

            // Subscribes before starting the remote service, so any change the service reports
            // reaches OnRemoteChanged.
            remoteConfigService.OnChanged += OnRemoteChanged;
            remoteConfigService.Init();

            BuildConfigMap(Resources.LoadAll<AbstractConfig>(string.Empty));

            OnChanged.Dispatch();
        }

        public T GetConfig<T>() where T : AbstractConfig
        {
            var type = typeof(T);

            if (!configMap.ContainsKey(type))
            {
                Debug.LogErrorFormat("Config of type: {0} not found.", type.Name);
                return null;
            }

            // With several assets of one type, this returns the first in load order. The others
            // can be reached only through the configID overload.
            return configMap[type][0] as T;
        }

        public T GetConfig<T>(string configID) where T : AbstractConfig
        {
            var type = typeof(T);

            if (!configMap.ContainsKey(type))
            {
                Debug.LogErrorFormat("Config of type: {0} not found.", type.Name);
                return null;
            }

            // Exact string match on ConfigID. If IDs repeat, the first match in load order wins.
            var config = configMap[type].Find(x => x.ConfigID == configID) as T;

            if (config == null)
            {
                Debug.LogErrorFormat("Config with configID: {0} not found.", configID);
                return null;
            }

            return config;
        }

        public void ResetConfigs()
        {
            foreach (var config in configs)
            {
                config.ResetOnChanged();
            }
        }

        private void BuildConfigMap(AbstractConfig[] configs)
        {
            Debug.LogFormat("[Config] Found {0} configs inside 'Resources/' folder.", configs.Length);
            this.configs = configs;
            configMap    = new Dictionary<Type, List<AbstractConfig>>();

            foreach (var config in configs)
            {
                var type = config.GetType();

                // Remote values are applied before ValidateConfig, so validation checks the values
                // after any remote override.
                if (config.IsRemote)
                {
                    remoteConfigService.TryApplyRemote(config);
                }

                if (!configMap.ContainsKey(type))
                {
                    configMap[type] = new List<AbstractConfig>();
                }

                configMap[type].Add(config);
                config.ValidateConfig();
            }
        }

        private void OnRemoteChanged()
        {
            CoroutineManager.StartCoroutine(TryApplyRemoteCor());
        }

        private IEnumerator TryApplyRemoteCor()
        {
            foreach (var config in configs)
            {
                remoteConfigService.TryApplyRemote(config);
                // Spreads the work over frames: with 5 configs, OnChanged fires after 5
                // end-of-frame waits. Non-remote configs are passed in too and are skipped by the
                // remote service.
                yield return new WaitForEndOfFrame();
            }

            OnChanged.Dispatch();
        }
    }
}
