using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;
using CalsaLio.Utils.Extensions;
using UnityEngine.Events;

namespace CalsaLio.Ads.Implementation.Commands
{
    /// <summary>
    /// Shows the Custom rewarded ad and tells the caller whether it was watched to the end; false
    /// at once when none could show.
    /// </summary>
    public class ShowCustomAdCommand : HCommand
    {
        [Inject]
        private UnityAction<bool> onComplete;

        [Inject]
        private IFullscreenAdsModel fullscreenAdsModel;

        public override void Execute()
        {
            if (fullscreenAdsModel.TryShowAd(AdPlacement.Custom))
                fullscreenAdsModel.OnAdComplete.AddOnce(result => onComplete.Dispatch(result.result == AdResult.Finished));
            else
                onComplete.Dispatch(false);
        }
    }
}
