using CalsaLio.Utils;
using JetBrains.Annotations;

namespace CalsaLio.Windows.Factory {
    /// <summary>
    /// Factory routine result data.
    /// <para><paramref name="window"/> - The instance of the 'Window' type of the current factory routine.</para>
    /// <para><paramref name="windowModel"/> - The model responsible for managing all windows.</para>
    /// </summary>
    public class WindowFactoryData<T> where T : Window {
        private readonly Window window;
        private readonly IWindowModel windowModel;

        public WindowFactoryData(Window window, IWindowModel windowModel) {
            this.window = window;
            this.windowModel = windowModel;
        }

        public T Instance {
            get { return (T) window; }
        }

        /// <summary>
        /// Does nothing if the prefab was missing.
        /// </summary>
        public void Show(float delay = 0) {
            if (window != null) {
                windowModel.Show(window, delay);
            }
        }
    }
}
