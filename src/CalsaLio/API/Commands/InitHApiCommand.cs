/*
 * A StrangeIoC command that rebuilds every HApi facade from the command's injection binder. HApi
 * can be used only after this command has run.
 */
using strange.framework.api;
using CalsaLio.Strange;

namespace CalsaLio.API.Commands
{
    /// <summary>
    /// Инициализация API при помощи инжектора
    /// </summary>
    public class InitHApiCommand : HCommand
    {
        public override void Execute()
        {
            HApi.Init(injectionBinder);
        }
    }
}
