/*
 * A single action that clears stored data, declared in the analytics namespace.
 */
namespace CalsaLio.Analytics {
    public interface IClearData {
        void ClearData();
    }
}
