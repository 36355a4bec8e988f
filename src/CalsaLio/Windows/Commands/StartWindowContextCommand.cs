/*
 * Looks up the WindowContext instance registered with HContext and calls its Start.
 */
using CalsaLio.Strange;
using CalsaLio.Windows.Context;

namespace CalsaLio.Windows.Commands {
    /// <summary>
    /// Начинает выполнение WindowContext
    /// </summary>
    public class StartWindowContextCommand : HCommand {
        public override void Execute() {
            HContext.GetContext<WindowContext>().Start();
        }
    }
}
