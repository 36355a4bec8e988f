/*
 * Moves the object along world y and keeps the running total of the shift.
 */
using CalsaLio.Utils.Extensions;
using strange.extensions.mediation.impl;

namespace CalsaLio.Utils.UI {
    public class VerticalPositionChanger : View {
        private float movedByValue;

        public void MoveVerticalBy(float yVal) {
            transform.position = transform.position.Modify(y: transform.position.y + yVal);
            movedByValue += yVal;
        }

        public void UndoMovement() {
            // Passing the negated total also brings movedByValue back to zero.
            MoveVerticalBy(-movedByValue);
        }
    }
}
