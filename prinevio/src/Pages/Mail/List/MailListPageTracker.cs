/*
 * Reports the mail list and its detail view to IAnalyticsProxy. Both methods send a Screen with
 * the list view model.
 */
#region

using SeldeTo.Analytics;

#endregion

namespace prinevio.Sources.Pages.Mail.List
{
	public class MailListPageTracker
	{
		public const string PageLaunchedKey = "MailListPageTracker.pageLaunched";
		public const string DetailPageLaunchedKey = "MailListPageTracker.detailPageLaunched";

		private readonly IAnalyticsProxy _proxy;

		public MailListPageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}
		public virtual void PageLaunched(MailListViewModel vm)
		{
			_proxy.Screen(PageLaunchedKey, vm);
		}

		/// <summary>
		/// The detail view is reported with the list's view model, not a separate detail model.
		/// </summary>
		public virtual void DetailPageLaunched(MailListViewModel vm)
		{
			_proxy.Screen(DetailPageLaunchedKey, vm);
		}
	}
}
