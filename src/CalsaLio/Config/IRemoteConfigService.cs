/*
 * Remote config source. OnChanged is a settable delegate property, not an event, so assigning to
 * it replaces any earlier handler.
 */
using UnityEngine.Events;

namespace CalsaLio.Config {
    public interface IRemoteConfigService {
        UnityAction OnChanged { get; set; }

        void Init();
        void TryApplyRemote(AbstractConfig config);
    }
}
