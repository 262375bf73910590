/*
 * Reports login page activity to IAnalyticsProxy using one key constant per call, along with the
 * view model. The page launch and both error states are sent as Screens, so an authentication or
 * technical error is reported like a displayed page. Saving or deleting the identifier, and the
 * help, error-message, website and close buttons, are sent as Events.
 */
#region

using SeldeTo.Analytics;

#endregion

namespace prinevio.Sources.Pages.Login
{
	public class LoginPageTracker
	{
		public const string PageLaunchedKey = "LoginPageTracker.pageLaunched";
		public const string AuthentificationErrorLoadedKey = "LoginPageTracker.authentificationErrorLoaded";
		public const string TechnicalErrorLoadedKey = "LoginPageTracker.technicalErrorLoaded";
		public const string HelpButtonClickedKey = "LoginPageTracker.helpButtonClicked";
		public const string ErrorMessageClickedKey = "LoginPageTracker.errorMessageClicked";
		public const string WebSiteButtonClickedKey = "LoginPageTracker.webSiteButtonClicked";
		public const string CloseButtonClickedKey = "LoginPageTracker.closeButtonClicked";
		public const string IdentifiantSavedKey = "LoginPageTracker.identifiantSaved";
		public const string IdentifiantDeletedKey = "LoginPageTracker.identifiantDeleted";

		private readonly IAnalyticsProxy _proxy;

		public LoginPageTracker(IAnalyticsProxy proxy)
		{
			_proxy = proxy;
		}

		public virtual void PageLaunched(LoginViewModel vm)
		{
			_proxy.Screen(PageLaunchedKey, vm);
		}

		/// <summary>
		/// Sent through Screen rather than Event, so this error state is reported the same way as a
		/// page launch.
		/// </summary>
		public virtual void AuthentificationErrorLoaded(LoginViewModel vm)
		{
			_proxy.Screen(AuthentificationErrorLoadedKey, vm);
		}

		public virtual void TechnicalErrorLoaded(LoginViewModel vm)
		{
			_proxy.Screen(TechnicalErrorLoadedKey, vm);
		}

		/// <summary>
		/// Identifier save and delete are reported as Events, like the button clicks below.
		/// </summary>
		public virtual void IdentifiantSaved(LoginViewModel vm)
		{
			_proxy.Event(IdentifiantSavedKey, vm);
		}

		public virtual void IdentifiantDeleted(LoginViewModel vm)
		{
			_proxy.Event(IdentifiantDeletedKey, vm);
		}

		public virtual void HelpButtonClicked(LoginViewModel vm)
		{
			_proxy.Event(HelpButtonClickedKey, vm);
		}

		public virtual void ErrorMessageClicked(LoginViewModel vm)
		{
			_proxy.Event(ErrorMessageClickedKey, vm);
		}

		public virtual void WebSiteButtonClicked(LoginViewModel vm)
		{
			_proxy.Event(WebSiteButtonClickedKey, vm);
		}

		public virtual void CloseButtonClicked(LoginViewModel vm)
		{
			_proxy.Event(CloseButtonClickedKey, vm);
		}
	}
}
