/*
 * On an up-vote click, marks the rater model as rated before asking it to open the rating page, so
 * ShowRateWindowCommand stops offering the window.
 */
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.Rate.API;
using CalsaLio.Strange;

namespace CalsaLio.Rate.Implementation
{
    public class UpVoteButtonMediator : HButtonMediator<UpVoteButton>
    {
        [Inject]
        private IRaterModel raterModel;

        protected override void OnClick()
        {
            raterModel.IsRated = true;
            raterModel.OpenRatingPage();
        }
    }
}
