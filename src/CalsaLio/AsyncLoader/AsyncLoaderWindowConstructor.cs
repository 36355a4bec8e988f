using CalsaLio.Windows;
using CalsaLio.Windows.Factory;

namespace CalsaLio.AsyncLoader
{
    public class AsyncLoaderWindowConstructor : IWindowConstructor<AsyncLoaderWindow>
    {
        private readonly bool fullFade;
        
        public AsyncLoaderWindowConstructor(bool fullFade)
        {
            this.fullFade = fullFade;
        }
        
        public void Construct(AsyncLoaderWindow window)
        {
            // fullFade selects the opaque backdrop. Otherwise the usual half fade is used.
            window.fadeMode = fullFade ? WindowFadeMode.Full : WindowFadeMode.Fade;
        }
    }
}
