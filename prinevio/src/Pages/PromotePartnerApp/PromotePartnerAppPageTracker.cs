/*
 * Reports partner-app promotion activity to IAnalyticsProxy. The page launch is sent as a Screen,
 * and the download, open, close and skip actions are sent as Events, each with its key constant
 * and the view model.
 */
#region

using SeldeTo.Analytics;

#endregion

namespace prinevio.Sources.Pages.PromotePartnerApp
{
	public class PromotePartnerAppPageTracker
	{
		public const string PageLaunchedKey = "PromotePartnerAppPageTracker.pageLaunched";
		/// <summary>
		/// The key text keeps the spelling "Dowloaded", so any code that matches on this string
		/// must use the same spelling.
		/// </summary>
		public const string PartnerAppDowloadedKey = "PromotePartnerAppPageTracker.partnerAppDowloaded";
		public const string PartnerAppOpenedKey = "PromotePartnerAppPageTracker.partnerAppOpened";
		public const string CloseButtonClickedKey = "PromotePartnerAppPageTracker.closeButtonClicked";
		public const string SkipButtonClickedKey = "PromotePartnerAppPageTracker.skipButtonClicked";

		private readonly IAnalyticsProxy _proxy;

		public PromotePartnerAppPageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		public virtual void PageLaunched(PromotePartnerAppViewModel vm)
		{
			_proxy.Screen(PageLaunchedKey, vm);
		}

		public virtual void PartnerAppDowloaded(PromotePartnerAppViewModel vm)
		{
			_proxy.Event(PartnerAppDowloadedKey, vm);
		}

		public virtual void PartnerAppOpened(PromotePartnerAppViewModel vm)
		{
			_proxy.Event(PartnerAppOpenedKey, vm);
		}

		public virtual void CloseButtonClicked(PromotePartnerAppViewModel vm)
		{
			_proxy.Event(CloseButtonClickedKey, vm);
		}

		public virtual void SkipButtonClicked(PromotePartnerAppViewModel vm)
		{
			_proxy.Event(SkipButtonClickedKey, vm);
		}
	}
}
