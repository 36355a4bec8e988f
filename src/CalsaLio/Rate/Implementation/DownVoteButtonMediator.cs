/*
 * On a down-vote click, marks the rater model as rated, which stops ShowRateWindowCommand from
 * offering the rate window again, and then creates and shows the feedback window.
 */
using CalsaLio.Feedback.API;
using CalsaLio.GameplayUI.Rater.API;
using CalsaLio.Rate.API;
using CalsaLio.Strange;
using CalsaLio.Windows.Factory;

namespace CalsaLio.Rate.Implementation
{
    public class DownVoteButtonMediator : HButtonMediator<DownVoteButton>
    {
        [Inject]
        private WindowFactory     windowFactory;
        [Inject]
        private IRaterModel       raterModel;

        protected override void OnClick()
        {
            raterModel.IsRated = true;
            windowFactory.CreateWindow<FeedbackWindow>().Show();
        }
    }
}
