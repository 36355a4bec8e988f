using CalsaLio.Strange;

namespace CalsaLio.Windows.Context {
    /// <summary>
    /// Window context entry point, must be attached to any gameObject in the scene to initialize the WindowContext.
    /// </summary>
    public class WindowContextView : HContextView<WindowContext> {
    }
}
