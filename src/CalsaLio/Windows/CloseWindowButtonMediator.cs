/*
 * On click, hides the nearest Window up the hierarchy through the window model, or logs a warning
 * when none is found.
 */
using CalsaLio.Strange;
using UnityEngine;

namespace CalsaLio.Windows {
    public class CloseWindowButtonMediator : HButtonMediator<HButton> {
        [Inject]
        private IWindowModel windowModel;

        protected override void OnClick() {
            Window parentWindow = GetParentWindow();
            if (parentWindow != null) {
                windowModel.Hide(parentWindow);
            }
            else {
                Debug.LogWarningFormat(this, "Cant find parent window");
            }
        }

        private Window GetParentWindow() {
            // GetComponentInParent also checks this object itself before its ancestors.
            return GetComponentInParent<Window>();
        }
    }
}
