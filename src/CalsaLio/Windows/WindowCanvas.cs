using UnityEngine;

namespace CalsaLio.Windows {
    /// <summary>
    /// Just for dinamic binding.
    /// </summary>
    [RequireComponent(typeof(Canvas))]
    public class WindowCanvas : MonoBehaviour {
        public Transform WindowParent {
            get { return transform; }
        }
    }
}
