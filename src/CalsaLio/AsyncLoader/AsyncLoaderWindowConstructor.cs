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
            // fullFade selects the full-screen fade mode. Otherwise the sub-window fade mode is
            // used.
            window.fadeMode = fullFade ? WindowFadeMode.FullFade : WindowFadeMode.SubWindowFade;
        }
    }
}
