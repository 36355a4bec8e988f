/*
 * Shows the continue button when the continue timer starts, fills it from timer updates and hides
 * it on game end or continue. Registration resets the fill to full and hides the view instantly.
 */
using CalsaLio.Core.Signals;
using CalsaLio.Ads.API.Data;
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;

namespace CalsaLio.GameplayUI.Continue
{
	public class ContinueButtonMediator : HButtonMediator<ContinueButton>
	{
		[Inject] private IContinueTimerModel continueTimer { get; set; }
		
		[Inject] private GameEndSignal gameEnd { get; set; }
		[Inject] private GameContinueSignal gameContinue { get; set; }
		[Inject] private IFullscreenAdsModel fullscreenAdsModel { get; set; }
		
		public override void OnRegister()
		{
			base.OnRegister();
			
			gameEnd.AddListener(Hide);
			gameContinue.AddListener(Hide);
			
			continueTimer.OnStart.AddListener(Show);
			continueTimer.OnUpdate.AddListener(SetProgress);
			View.SetProgress(1);
			View.Hide(false);
		}

		public override void OnRemove()
		{
			base.OnRemove();
			
			gameEnd.RemoveListener(Hide);
			gameContinue.RemoveListener(Hide);
			
			continueTimer.OnStart.RemoveListener(Show);
			continueTimer.OnUpdate.RemoveListener(SetProgress);
		}

		private void SetProgress(ContinueProgress continueProgress)
		{
			View.SetProgress(continueProgress.CountdownPercent);
		}

		protected override void OnClick()
		{
			// The timer stops only if the ad actually starts; otherwise the countdown keeps
			// running and the player can tap again.
			if (fullscreenAdsModel.TryShowAd(AdPlacement.Continue))
			{
				continueTimer.StopTimer();
			}
		}
	}
}
