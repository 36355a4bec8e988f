/*
 * Scene component that creates and starts GDPRContext for the consent scene.
 */
using CalsaLio.Strange;

namespace CalsaLio.GDPR.Implementation.Context
{
    public class GDPRContextView : HContextView<GDPRContext>
    {
        
    }
}
