/*
 * Reports analytics for the contact-info check page: a screen view on launch and one named event
 * per button, each sent through the injected analytics proxy under a fixed key.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.CheckUserContactInfo
{
	public class CheckUserContactInfoPageTracker : ICheckUserContactInfoPageTracker
	{
		public const string PageLaunchedKey = "CheckUserContactInfoPageTracker.pageLaunched";
		public const string GoBackClickedKey = "CheckUserContactInfoPageTracker.goBackClicked";
		public const string ContinueClickedKey = "CheckUserContactInfoPageTracker.continueClicked";
		public const string UpdateContactInfoClickedKey = "CheckUserContactInfoPageTracker.updateContactInfoClicked";
		
		private readonly IAnalyticsProxy _proxy;

		public CheckUserContactInfoPageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}
		
		/// <summary>
		/// Only the launch is recorded as a screen view; the other three actions are plain events.
		/// </summary>
		public void PageLaunched() => _proxy.Screen(PageLaunchedKey);
		public void GoBackClicked()	=> _proxy.Event(GoBackClickedKey);
		public void ContinueClicked() => _proxy.Event(ContinueClickedKey);

		public void UpdateUserContactInfoClicked() => _proxy.Event(UpdateContactInfoClickedKey);
	}
}
