/*
 * Registers itself with BackManager while enabled, and Back clicks the HButton on the same object.
 * Compare orders handlers for sorting: the higher canvas render order comes first, and within one
 * render order the higher relative depth comes first.
 */
using UnityEngine;
using UnityEngine.UI.Extensions;
using CalsaLio.Strange;

namespace CalsaLio.Back
{
    [RequireComponent(typeof(HButton))]
    public class BackHandler : strange.extensions.mediation.impl.View
    {
        public void Back()
        {
            GetComponent<HButton>().TriggerClick();
        }

        void OnEnable()
        {
            BackManager.RegisterHandler(this);
        }

        void OnDisable()
        {
            BackManager.RemoveHandler(this);
        }

        int GetRelativeDepth()
        {
            return GetComponent<CanvasRenderer>().relativeDepth;
        }

        Canvas GetParentCanvas()
        {
            return GetComponent<RectTransform>().GetParentCanvas();
        }

        public static int Compare(BackHandler h1, BackHandler h2)
        {
            var c1 = h1.GetParentCanvas();
            var c2 = h2.GetParentCanvas();

            if (c1.renderOrder != c2.renderOrder)
            {
                // Subtracting h1 from h2 gives descending order: render orders 2 and 5 yield 3,
                // which places h2 before h1.
                return c2.renderOrder - c1.renderOrder;
            }

            return h2.GetRelativeDepth() - h1.GetRelativeDepth();
        }
    }
}
