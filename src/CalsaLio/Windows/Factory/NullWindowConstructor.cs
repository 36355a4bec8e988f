/*
 * Constructor that leaves the window untouched; the default for CreateWindow<T>().
 */
namespace CalsaLio.Windows.Factory {
    public class NullWindowConstructor<T> : IWindowConstructor<T> where T : Window {
        public void Construct(T window) {
        }
    }
}
