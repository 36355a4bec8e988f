/*
 * Config registry: Init, get a config by type or by type and id, reset configs, and a change
 * signal.
 */
namespace CalsaLio.Config {
    public interface IConfigService {
        OnConfigChangeSignal OnChanged { get; }

        void Init();
        T GetConfig<T>() where T : AbstractConfig;
        T GetConfig<T>(string configID) where T : AbstractConfig;
        void ResetConfigs();
    }
}
