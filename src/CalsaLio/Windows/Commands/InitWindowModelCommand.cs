/*
 * Calls IWindowModel.Init; WindowContext binds it to HPostContextBindingsSignal.
 */
using CalsaLio.Strange;

namespace CalsaLio.Windows.Commands {
    /// <summary>
    /// IWindowModel init command.
    /// </summary>
    public class InitWindowModelCommand : HCommand {
        [Inject]
        private IWindowModel windowModel;

        public override void Execute() {
            windowModel.Init();
        }
    }
}
