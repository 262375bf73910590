// Stand-in phone class for the platform ICookiesManager (not in the repo) that SeldeTo.Connect's
// OAuth2 web connection page gets from Forms' DependencyService when a sign-in ends: as Android's
// CookieManager.RemoveAllCookies, the phone's web view (Browser.cs) forgets every cookie.
using SeldeTo.Connect.SeldeTo.Connect.Internal;

namespace StandIn.Phone
{
	public class CookiesManager : ICookiesManager
	{
		public void CleanupCookies() => StandInPhone.Current.Browser.ClearCookies();
	}
}
