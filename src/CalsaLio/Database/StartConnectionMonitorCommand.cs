/*
 * Command that starts ConnectionMonitor. CoreContext runs it right after the API init command.
 */
using CalsaLio.Strange;

namespace CalsaLio.Database
{
    public class StartConnectionMonitorCommand : HCommand
    {
        public override void Execute()
        {
            ConnectionMonitor.Start();
        }
    }
}
