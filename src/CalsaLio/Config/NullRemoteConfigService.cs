/*
 * Remote config service that does nothing: Init and TryApplyRemote are empty, nothing here raises
 * OnChanged, and the fetch time always reads as a fixed "disabled" message.
 */
using JetBrains.Annotations;
using UnityEngine.Events;

namespace CalsaLio.Config
{
    [UsedImplicitly]
    public class NullRemoteConfigService : IRemoteConfigService, ILastConfigFetchTime
    {
        public               UnityAction     OnChanged { get; set; }
        public               void            Init()                                { }
        public               void            TryApplyRemote(AbstractConfig config) { }
        string ILastConfigFetchTime.         Value => "remote config disabled";
    }
}
