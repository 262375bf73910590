/*
 * Wraps an IPeNavigationService and puts a login gate in front of it. Pages configured with
 * IsLoginRequired are shown only when a valid session exists. Otherwise the login page opens
 * first, and the requested navigation is replayed if login reports success. Most other members and
 * all four page events forward straight to the wrapped service. The optional session manager
 * drives resets: session expiry and a change to a null user both lead back to the home page. Pages
 * must be configured before navigating so the login page key and the per-page flags are known.
 */
using SeldeTo.Core.Model;
using SeldeTo.Core.Session;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Forms;
using SeldeTo.Core.Services.Navigation.Enum;

namespace SeldeTo.Core.Services.Navigation.Impl
{
	public class PeLoginNavigationService<T> : IPeLoginNavigationService<T> where T : ICoreUser
	{
		private readonly IPeNavigationService _navigationService;
		private readonly ISessionManager<T> _session;
		/// <summary>
		/// Set by Configure from a config marked IsLoginPage; stays null until then, and GoToLogin
		/// passes it on unchanged.
		/// </summary>
		private string _loginPageKey;
		/// <summary>
		/// Stored by GoToLogin and consumed once by LeaveLogin; a second GoToLogin before leaving
		/// overwrites the pending callback.
		/// </summary>
		private RedirectAfterLogin _redirectAfterClose;
		/// <summary>
		/// Holds the flag from the last LoginNavigationPageConfiguration seen for each key; keys
		/// missing here never require login.
		/// </summary>
		private readonly Dictionary<string, bool> _pagesWhereLoginIsRequired = new Dictionary<string, bool>();

		public PeLoginNavigationService(IPeNavigationService navigationService, ISessionManager<T> session) 
		{
			_navigationService = navigationService;
			// Copied here and refreshed when InitializeWithForms initializes the wrapped
			// service.
			IsInitialized = _navigationService.IsInitialized;
			_session = session;
			// Without a session manager no handlers are attached and IsLoggedIn is always false,
			// so every page flagged as requiring login redirects to login.
			if (_session != null)
			{
				_session.OnSessionExpired += OnSessionExpired;
				_session.OnUserLoginChanged += LoginChangedHandler;
			}
		}

		/// <summary>
		/// Subscriptions go directly onto the wrapped service, so handlers receive its pages
		/// unchanged.
		/// </summary>
		public event Action<Page> OnPageEnter
		{
			add
			{
				_navigationService.OnPageEnter += value;
			}

			remove
			{
				_navigationService.OnPageEnter -= value;
			}
		}

		public event Action<Page> OnPageExit
		{
			add
			{
				_navigationService.OnPageExit += value;
			}

			remove
			{
				_navigationService.OnPageExit -= value;
			}
		}

		public event Action<Page, Page, bool> OnBeforePageSwitch
		{
			add
			{
				_navigationService.OnBeforePageSwitch += value;
			}

			remove
			{
				_navigationService.OnBeforePageSwitch -= value;
			}
		}

		public event Action OnNavigationLoaded
		{
			add
			{
				_navigationService.OnNavigationLoaded += value;
			}

			remove
			{
				_navigationService.OnNavigationLoaded -= value;
			}
		}

		public bool IsInitialized { get; private set; }

		private async void OnSessionExpired()
		{
			// A custom expiry delegate replaces the home reset entirely rather than running
			// alongside it.
			if (OnSessionExpiredDelegate != null)
			{
				OnSessionExpiredDelegate(this);
			}
			else
			{
				await GoToHomePageAndResetNavigation();
			}
		}

		private async void LoginChangedHandler(T newUser)
		{
			// Only a logout (null user) resets navigation; switching to another non-null user
			// leaves the stack untouched.
			if (newUser == null)
			{
				await GoToHomePageAndResetNavigation();
			}
		}

		public void InitializeWithForms(INavigation navigation, string loadingText)
		{
			_navigationService.InitializeWithForms(navigation, loadingText);
			// Re-read because initialization happens inside the wrapped service.
			IsInitialized = _navigationService.IsInitialized;
		}

		public async Task GoToLogin(RedirectAfterLogin redirectAfterLogin = null) 
		{
			_redirectAfterClose = redirectAfterLogin;
			await _navigationService.NavigateTo(_loginPageKey);
		}

		public async Task LeaveLogin(LoginNavigationStateEnum loginNavigationState, bool animated = true) 
		{
			// A stored redirect is invoked without being awaited and then cleared, and no GoBack
			// happens, so the callback alone decides what follows the login page.
			if (_redirectAfterClose != null)
			{
				_redirectAfterClose(loginNavigationState);
				_redirectAfterClose = null;
			}
			else
			{
				await _navigationService.GoBack(animated);
			}
		}

		/// <summary>
		/// Pops at least once, then keeps popping while the current page still requires login. For
		/// example, from the login page over Account (flagged) over Home with no session, the first
		/// pop lands on Account and the second on Home.
		/// </summary>
		public async Task ReturnToLastPageWithoutLoginRequired()
		{
			do
			{
				await _navigationService.GoBack();
			}
			while (IsLoginRequired(_navigationService.CurrentPageKey));
		}



		public void RemovePreviousPage()
		{
			_navigationService.RemovePreviousPage();
		}

		public void RemovePreviousPagesTo(string pageKeyToStopRemove)
		{
			_navigationService.RemovePreviousPagesTo(pageKeyToStopRemove);
		}
		public void Configure(string pageKey, Type pageType)
		{
			// All three flags are false, so the key is recorded as not requiring login.
			Configure(new LoginNavigationPageConfiguration(pageKey, pageType, false, false, false));
		}

		public Action<IPeLoginNavigationService<T>> OnSessionExpiredDelegate { get; set; }

		public void Configure(LoginNavigationPageConfiguration config)
		{
			if (config == null)
			{
				throw new InvalidOperationException("Config must be initialized");
			}

			_navigationService.Configure(config);
			// An existing key has its flag overwritten; Dictionary.Add would throw on a duplicate.
			if (_pagesWhereLoginIsRequired.ContainsKey(config.PageKey))
			{
				_pagesWhereLoginIsRequired[config.PageKey] = config.IsLoginRequired;
			}
			else
			{
				_pagesWhereLoginIsRequired.Add(config.PageKey, config.IsLoginRequired);
			}

			// If several configs are marked as the login page, the last one configured wins.
			if (config.IsLoginPage)
			{
				_loginPageKey = config.PageKey;
			}
		}

		/// <summary>
		/// This overload skips the login flag table, so these pages never require login.
		/// </summary>
		public void Configure(NavigationPageConfiguration config) 
		{
			_navigationService.Configure(config);
		}

		public string GetPageKey(Page page) 
		{
			return _navigationService.GetPageKey(page);
		}

		public Page TransformKeyToPage(string pageKey, params object[] parameters) 
		{
			return _navigationService.TransformKeyToPage(pageKey, parameters);
		}

		public Task GoToHomePageAndResetNavigation(bool animated = true) 
		{
			return _navigationService.GoToHomePageAndResetNavigation(animated);
		}

		public Task GoBackAndReplacePreviousPage(string pageKey) 
		{
			return _navigationService.GoBackAndReplacePreviousPage(pageKey); 
		}

		public Task GoBack(bool animated = true, string pageKey = null) 
		{
			return _navigationService.GoBack(animated, pageKey); 
		}

		public Task GoBackModal() 
		{
			return _navigationService.GoBackModal(); 
		}

		public async Task NavigateTo(string pageKey, bool animated = true, params object[] parameters) 
		{
			await NavigateTo(_navigationService.NavigateTo, pageKey, animated, parameters);
		}

		/// <summary>
		/// Lets NavigateTo, NavigateWithSpinnerTo and NavigateToModal share one login gate, each
		/// with its own wrapped method.
		/// </summary>
		private delegate Task NavigateToDelegate(string pageKey, bool animated = true, params object[] parameters);

		private async Task NavigateTo(NavigateToDelegate navigateToDelegate, string pageKey, bool animated = true, params object[] parameters)
		{
			if (IsLoginRequired(pageKey))
			{
				await GoToLogin(async (loginState)=>
				{
					// Any state other than SUCCESS drops the requested navigation.
					if (loginState == LoginNavigationStateEnum.SUCCESS)
					{
						await navigateToDelegate(pageKey, animated, parameters);
					}
				});
			}
			else
			{
				await navigateToDelegate(pageKey, animated, parameters);
			}
		}

		public async Task NavigateWithSpinnerTo(string pageKey, bool animated = true, params object[] parameters) 
		{
			await NavigateTo(_navigationService.NavigateWithSpinnerTo, pageKey, animated, parameters);
		}

		/// <summary>
		/// Both root-replacing overloads bypass the login check.
		/// </summary>
		public async Task NavigateToRootWithNewRootAndNewStack(string pageKey, bool animated = true, params object[] parameters) 
		{
			await _navigationService.NavigateToRootWithNewRootAndNewStack(pageKey, animated, parameters);
		}

		public async Task NavigateToRootWithNewRootAndNewStack(Page page, bool animated = true) 
		{
			await _navigationService.NavigateToRootWithNewRootAndNewStack(page, animated);
		}

		public async Task NavigateToModal(string pageKey, bool animated = true, params object[] parameters) 
		{
			await NavigateTo(_navigationService.NavigateToModal, pageKey, animated, parameters);
		}

		public bool IsLoginRequired(string key) 
		{
			// For example, "Profile" configured as required returns true without a session and
			// false once IsSessionValid holds.
			return !string.IsNullOrEmpty(key) && _pagesWhereLoginIsRequired.ContainsKey(key) && _pagesWhereLoginIsRequired[key] && !IsLoggedIn();
		}

		public bool IsLoggedIn() 
		{
			return _session != null && _session.IsSessionValid();
		}

		public void ResetNavigation() 
		{
			_navigationService.ResetNavigation(); 
		}

		public bool IsPageModal(Page page)  
		{
			return _navigationService.IsPageModal(page);
		}

		public string CurrentPageKey 
		{
			get 
			{
				return _navigationService.CurrentPageKey;
			}
		}

		public Page CurrentPage
		{
			get 
			{
				return _navigationService.CurrentPage;
			}
		}

		public bool IsHomePage
		{
			get 
			{
				return _navigationService.IsHomePage;
			}
		}
	}
}
