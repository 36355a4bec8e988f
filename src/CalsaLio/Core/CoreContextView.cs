/*
 * Context view type tied to CoreContext through the generic base, with no members of its own.
 */
using CalsaLio.Strange;

namespace CalsaLio.Core {
    public class CoreContextView : HContextView<CoreContext>
    {
    }
}
