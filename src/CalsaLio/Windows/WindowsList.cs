/*
 * Asset listing window prefabs, which WindowFactory caches before those loaded from Resources.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using UnityEngine;

namespace CalsaLio.Windows {
    [CreateAssetMenu(fileName = "WindowsList", menuName = "CalsaLio/UI/WindowsList", order = 1)]
    public class WindowsList : ScriptableObject {
        public List<Window> windows;
    }
}
