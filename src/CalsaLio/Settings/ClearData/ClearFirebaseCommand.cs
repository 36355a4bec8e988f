using CalsaLio.Firebase;
using CalsaLio.Strange;

namespace CalsaLio.Settings.ClearData
{
    /// <summary>
    /// Signs out, drops pending database writes, then resets auth, database and app singletons in
    /// that order.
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
