/*
 * Marker button type that WindowContext binds to close and sound mediators.
 */
using CalsaLio.Strange;

namespace CalsaLio.Windows {
    public class CloseWindowButton : HButton {
    }
}
