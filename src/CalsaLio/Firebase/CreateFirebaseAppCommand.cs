/*
 * Reads FirebaseConfig from the config service and creates the shared Firebase app. This must run
 * before HFirebaseAuth or HFirebaseDatabase are first accessed.
 */
using CalsaLio.Config;
using CalsaLio.Economy;
using CalsaLio.Strange;
using CalsaLio.Utils;

namespace CalsaLio.Firebase
{
    public class CreateFirebaseAppCommand : HCommand
    {
        [Inject] private IConfigService config;

        public override void Execute()
        {
            HFirebaseApp.Create(config.GetConfig<FirebaseConfig>());
        }
    }
}
