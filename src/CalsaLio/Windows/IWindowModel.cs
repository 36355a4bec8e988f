using UnityEngine;

namespace CalsaLio.Windows {
    /// <summary>
    /// The window stack shared by every context: shows, hides and keeps the backdrop under the top window.
    /// </summary>
    public interface IWindowModel {
        Transform WindowsParent { get; }
        void Init();
        Window GetTop();
        void Show(Window window, float delay = 0);
        void HideTopWindow();
        void Hide(Window window);
        void Hide<T>() where T : Window;
        void Hide();
    }
}
