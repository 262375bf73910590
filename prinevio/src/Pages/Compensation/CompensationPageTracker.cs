/*
 * Reports compensation page activity to IAnalyticsProxy. The page launch is sent as a Screen, the
 * login and website buttons are sent as Events, and each call carries its key constant and the
 * view model.
 */
#region

using SeldeTo.Analytics;

#endregion

namespace prinevio.Sources.Pages.Compensation
{
	public class CompensationPageTracker
	{
		public const string PageLaunchedKey = "CompensationPageTracker.pageLaunched";
		public const string LoginButtonClickedKey = "CompensationPageTracker.loginButtonClicked";
		public const string WebSiteButtonClickedKey = "CompensationPageTracker.webSiteButtonClicked";

		private readonly IAnalyticsProxy _proxy;

		public CompensationPageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		public virtual void PageLaunched(CompensationViewModel vm)
		{
			_proxy.Screen(PageLaunchedKey, vm);
		}

		public virtual void LoginButtonClicked(CompensationViewModel vm)
		{
			_proxy.Event(LoginButtonClickedKey, vm);
		}

		public virtual void WebSiteButtonClicked(CompensationViewModel vm)
		{
			_proxy.Event(WebSiteButtonClickedKey, vm);
		}
	}
}
