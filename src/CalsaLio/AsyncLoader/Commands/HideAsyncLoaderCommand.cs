/*
 * Command that removes one show from the shared loader model's count, which hides the loader when
 * the count reaches zero.
 */
using CalsaLio.Strange;

namespace CalsaLio.AsyncLoader.Commands
{
    public class HideAsyncLoaderCommand : HCommand
    {
        [Inject]
        private IAsyncLoaderModel asyncLoader;

        public override void Execute()
        {
            asyncLoader.TryHide();
        }
    }
}
