using strange.extensions.mediation.api;

namespace CalsaLio.Strange
{
    /// <summary>
    /// Command to bind views to mediator and do other bindings.
    /// </summary>
    public class HBindCommand : HCommand
    {
        /// <summary>
        /// This is exposed to subclasses so they can map views to mediators next to their injection
        /// bindings.
        /// </summary>
        [Inject]
        protected IMediationBinder mediationBinder { get; set; }
    }
}
