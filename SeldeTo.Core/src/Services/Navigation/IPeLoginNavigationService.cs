/*
 * Adds a login flow to navigation for users of type T. GoToLogin takes an optional
 * RedirectAfterLogin callback, LeaveLogin passes a LoginNavigationStateEnum outcome, and
 * OnSessionExpiredDelegate receives this service instance as its argument.
 */
using SeldeTo.Core.Model;
using SeldeTo.Core.Services.Navigation.Enum;
using SeldeTo.Core.Services.Navigation.Impl;
using System;
using System.Threading.Tasks;

namespace SeldeTo.Core.Services.Navigation
{
	public interface IPeLoginNavigationService<T> : IPeNavigationService
		where T : ICoreUser
	{
		Action<IPeLoginNavigationService<T>> OnSessionExpiredDelegate { get; set; }

		void Configure(LoginNavigationPageConfiguration config);

		Task GoToLogin(RedirectAfterLogin redirectAfterLogin = null);

		Task LeaveLogin(LoginNavigationStateEnum loginNavigationState, bool animated = true);

		Task ReturnToLastPageWithoutLoginRequired();
	}
}
