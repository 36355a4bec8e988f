using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.Implementation.Models;
using CalsaLio.Strange;

namespace CalsaLio.Ads.Implementation.Commands
{
    /// <summary>
    /// Shows the restart interstitial on a game restart, when one is due.
    /// </summary>
    public class TryShowRestartAdCommand : HCommand
    {
        [Inject]
        private InterstitialsDisplayModel interstitialsDisplayModel;

        public override void Execute()
        {
            interstitialsDisplayModel.TryShowAd(AdPlacement.Restart, null);
        }
    }
}
