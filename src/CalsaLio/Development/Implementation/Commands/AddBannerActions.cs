/*
 * Adds two debug menu actions that create and destroy the ad banner through the injected banner
 * model.
 */
using CalsaLio.Ads.API.Models;
using CalsaLio.Strange;
using strange.extensions.mediation.api;

namespace CalsaLio.Development.Implementation.Commands
{
	public class AddBannerActions : DevActionCommand
	{
		private const string CATEGORY_ADS = "Ads";

		[Inject]
		private IBannerAdsModel bannerAdsModel;
		
		/// <summary>
		/// Both actions share the Ads category, so they appear grouped together in the menu.
		/// </summary>
		protected override void AddCommand()
		{
			AddCustomAction("Create Banner", CreateBanner, CATEGORY_ADS);
			AddCustomAction("Destroy Banner", DestroyBanner, CATEGORY_ADS);
		}

		private void CreateBanner()
		{
			bannerAdsModel.CreateBanner();
		}

		private void DestroyBanner()
		{
			bannerAdsModel.DestroyBanner();
		}
	}
}
