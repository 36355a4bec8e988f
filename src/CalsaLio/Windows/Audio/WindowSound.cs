/*
 * Lets a window get sound mediation, exposing the Window on the same object, fetched on first
 * access and cached.
 */
using strange.extensions.mediation.impl;
using UnityEngine.Assertions;

namespace CalsaLio.Windows.Audio {
    /// <summary>
    /// Window audio.
    /// </summary>
    [UnityEngine.RequireComponent(typeof(Window))]
    public class WindowSound : View {
        private Window window;

        public Window TargetWindow => window != null ? window : (window = GetComponent<Window>());
    }
}
