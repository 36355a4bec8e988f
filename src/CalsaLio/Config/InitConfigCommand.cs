/*
 * Command that calls Init on the injected config service when it executes.
 */
using CalsaLio.Strange;

namespace CalsaLio.Config
{
    public class InitConfigCommand : HCommand
    {
        [Inject]
        private IConfigService config;

        public override void Execute()
        {
            config.Init();
        }
    }
}
