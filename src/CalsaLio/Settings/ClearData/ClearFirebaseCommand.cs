using CalsaLio.Firebase;
using CalsaLio.Strange;

namespace CalsaLio.Settings.ClearData
{
    /// <summary>
    /// Signs out and resets auth, drops pending database writes and resets the database, then
    /// resets the app singleton.
    /// </summary>
    public class ClearFirebaseCommand : HCommand
    {
        public override void Execute()
        {
            CalsaLio.Firebase.HFirebaseAuth.Instance.SignOut();
            HFirebaseAuth.Reset();
            HFirebaseDatabase.Instance.PurgeOutstandingWrites();
            HFirebaseDatabase.Reset();
            HFirebaseApp.Reset();
        }
    }
}
