/*
 * Command that adds one show to the shared loader model with the half fade and the default
 * 3-second timeout.
 */
using CalsaLio.Strange;

namespace CalsaLio.AsyncLoader.Commands
{
    public class ShowAsyncLoaderCommand : HCommand
    {
        [Inject]
        private IAsyncLoaderModel asyncLoader;

        public override void Execute()
        {
            asyncLoader.TryShow();
        }
    }
}
