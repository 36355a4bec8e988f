namespace CalsaLio.Windows.Factory {
    /// <summary>
    /// Sets up a new window before it is shown; injected by the factory first.
    /// </summary>
    public interface IWindowConstructor<T> where T : Window {
        void Construct(T window);
    }
}
