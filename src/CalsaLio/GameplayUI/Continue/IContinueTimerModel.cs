/*
 * Continue countdown. TryStartTimer reports whether the timer started, and signals report start,
 * update and complete. Continue or Skip resolves the countdown, StopTimer halts it, and Reset
 * clears it.
 */
namespace CalsaLio.GameplayUI.Continue {
    public interface IContinueTimerModel {
        OnContinueStartSignal OnStart { get; }
        OnContinueUpdateSignal OnUpdate { get; }
        OnContinueCompleteSignal OnComplete { get; }

        void Init();

        bool IsOn { get; }

        bool TryStartTimer();
        void StopTimer();
        
        void Continue();
        void Skip();
        void Reset();
    }
}
