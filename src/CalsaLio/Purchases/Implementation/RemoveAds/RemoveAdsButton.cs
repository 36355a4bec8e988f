/*
 * Empty view and mediator types; the mediator's behaviour comes entirely from
 * RemoveAdsButtonMediatorBase.
 */
using CalsaLio.Strange;

namespace CalsaLio.Purchases.Implementation.RemoveAds
{
	public class RemoveAdsButton : HButton
	{
    }
	
	public class RemoveAdsButtonMediator : RemoveAdsButtonMediatorBase<RemoveAdsButton>
	{
	}
}
