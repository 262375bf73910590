/*
 * Holds per-page navigation settings: a key, the page type, and whether the page is kept out of
 * history. The login variant adds whether the page needs a signed-in user and whether it is the
 * login page itself.
 */
using System;

namespace SeldeTo.Core.Services.Navigation.Impl
{
	public class LoginNavigationPageConfiguration : NavigationPageConfiguration
	{
		public LoginNavigationPageConfiguration (string pageKey, Type pageType, bool noHistory = false, bool isLoginRequired = false, bool isLoginPage = false) 
			: base(pageKey, pageType, noHistory)
		{
			this.IsLoginRequired = isLoginRequired;
			this.IsLoginPage = isLoginPage;
		}

		public bool IsLoginRequired { get; set; }
		public bool IsLoginPage { get; set; }
	}

	public class NavigationPageConfiguration
	{
		public NavigationPageConfiguration(string pageKey, Type pageType, bool noHistory = false)
		{
			PageKey = pageKey;
			PageType = pageType;
			NoHistory = noHistory;
		}

		public string PageKey{ get; set; }

		public Type PageType { get; set; }

		public bool NoHistory { get; set;}
	}
}
