using System.Collections.Generic;
using CalsaLio.Utils;
using UnityEngine;

namespace CalsaLio.Back
{
    /// <summary>
    /// On Escape, calls Back on the topmost enabled handler; the first handler creates the host.
    /// </summary>
    public class BackManager : HSingleton<BackManager>
    {
        private static readonly List<BackHandler> handlers = new List<BackHandler>();

        public static void RegisterHandler(BackHandler handler)
        {
            if (Instance != null)
            {
                handlers.Add(handler);
            }
        }

        public static void RemoveHandler(BackHandler handler)
        {
            handlers.Remove(handler);
        }

        private void Update()
        {
            if (Input.GetKeyUp(KeyCode.Escape) && handlers.Count > 0)
            {
                handlers.Sort(BackHandler.Compare);
                handlers[0].Back();
            }
        }
    }
}
