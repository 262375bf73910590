/*
 * Sits in front of a navigation service and sends every forward or modal navigation through a
 * login page filter, which receives this service, the target page key and the navigation still to
 * run. Back, remove and history calls, the current page and the page events go straight to the
 * wrapped service. Session manager events drive automatic returns to the root page: on expiry
 * unless a custom handler is set, and on a null user unless a one-shot bypass was armed. Login
 * connects only when the session is invalid and then hands the outcome to a redirect callback or
 * simply goes back.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Connect.Services;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Pages.Filters;
using NormeZo.Forms.Extras.Navigations;
using NormeZo.LoggerFacade;
using Xamarin.Forms;
using NavigationEventArgs = NormeZo.Forms.Extras.Navigations.NavigationEventArgs;

namespace prinevio.Sources.Services.Authenticated
{
    public class LoginNavigationService : ILoginNavigationService
    {
        private static ILogger Logger = Log.ForContext<LoginNavigationService>();

        private readonly ILoginNavigationRegistry _navigationRegistry;
        private readonly INavigationService _navigationService;
        private readonly ISessionManager _sessionManager;
        private readonly ILoginPageFilter _loginPageFilter;
        /// <summary>
        /// One-shot flag set by BypassOnceGoingBackToRootOnNullUser and cleared by the next
        /// null-user change, which it suppresses.
        /// </summary>
        private bool _bypassGoingBackToRootOnNullUser;

        public LoginNavigationService(ILoginNavigationRegistry registry, INavigationService navigationService, ISessionManager sessionManager,
            ILoginPageFilter loginPageFiler)
        {
            _navigationService = navigationService;
            _sessionManager = sessionManager;
            _navigationRegistry = registry;
            _loginPageFilter = loginPageFiler;
            _sessionManager.SessionExpired += HandleSessionExpired;
            _sessionManager.UserDataChanged += HandleUserLoginChanged;
        }

        /// <summary>
        /// Async void because it is an event handler: an exception from GoBackToRoot is logged and
        /// rethrown, and it then surfaces on the synchronization context rather than reaching the
        /// session manager that raised the event.
        /// </summary>
        private async void HandleSessionExpired()
        {
            // A custom handler replaces the default return to root entirely; the two never both
            // run.
            if(OnSessionExpiredDelegate != null)
            {
                OnSessionExpiredDelegate(this);
            }
            else
            {
                try
                {
                    await GoBackToRoot();
                }
                catch (Exception e)
                {
                    Logger.Debug("Exception caught in HandleSessionExpired", e);
                    throw;
                }
            }
        }

        private async void HandleUserLoginChanged(Sources.Model.User.IPeUser user)
        {
            // Only a user becoming null triggers navigation; a new or updated user is ignored.
            if(user != null) return;
            // Only the first null user after arming is skipped; later ones go back to root again.
            if (_bypassGoingBackToRootOnNullUser)
            {
                _bypassGoingBackToRootOnNullUser = false;
                return;
            }
            try
            {
                await GoBackToRoot();
            }
            catch (Exception e)
            {
                Logger.Debug("Exception caught in HandleUserLoginChanged", e);
                throw;
            }
        }

        public event Action<NavigationChangeEventArgs> PageChanged
        {
            add => _navigationService.PageChanged += value;
            remove => _navigationService.PageChanged -= value;
        }

        public event Action<NavigationChangeEventArgs> PageChanging
        {
            add => _navigationService.PageChanging += value;
            remove => _navigationService.PageChanging -= value;
        }

        public event Action<NavigationEventArgs> PageCreated
        {
            add => _navigationService.PageCreated += value;
            remove => _navigationService.PageCreated -= value;
        }

        public event Action<NavigationEventArgs> PageRemoved
        {
            add => _navigationService.PageRemoved += value;
            remove => _navigationService.PageRemoved -= value;
        }

        public PageMetadata Current => _navigationService.Current;

        public bool CanGoBack()
        {
            return _navigationService.CanGoBack();
        }

        public Task ClearHistory()
        {
            return _navigationService.ClearHistory();
        }

        public Task GoBack(bool animated = true)
        {
            return _navigationService.GoBack(animated);
        }

        public Task GoBack(Type pageType, bool animated = true)
        {
            return _navigationService.GoBack(pageType, animated);
        }

        public Task GoBack(int count, bool animated = true)
        {
            return _navigationService.GoBack(count, animated);
        }

        public Task GoBack(string toPageKey, bool animated = true)
        {
            return _navigationService.GoBack(toPageKey, animated);
        }

        public Task GoBack<U>(bool animated = true)
        {
            return _navigationService.GoBack<U>(animated);
        }

        public Task GoBackToRoot(bool animated = true)
        {
            return _navigationService.GoBackToRoot(animated);
        }

        public Task GoBack(Func<Page, bool> predicate, bool animated = true)
        {
            return _navigationService.GoBack(predicate, animated);
        }

        public Task GoBack(Func<Type, bool> predicate, bool animated = true)
        {
            return _navigationService.GoBack(predicate, animated);
        }

        public Task GoBack(Func<string, bool> predicate, bool animated = true)
        {
            return _navigationService.GoBack(predicate, animated);
        }

        public Task NavigateTo(Page page, bool animated = true, bool replaceCurrentPage = false)
        {
            // The page instance is already built, but the filter still decides by its runtime type
            // whether it may be shown.
            return NavigateInSession(page.GetType(), () => _navigationService.NavigateTo(page, animated, replaceCurrentPage));
        }

        public Task NavigateTo(Type pageType, bool animated = true, bool replaceCurrentPage = false, params object[] parameters)
        {
            return NavigateInSession(pageType, () => _navigationService.NavigateTo(pageType, animated, replaceCurrentPage, parameters));
        }

        public Task NavigateTo(string pageKey, bool animated = true, bool replaceCurrentPage = false, params object[] parameters)
        {
            return NavigateInSession(pageKey, () => _navigationService.NavigateTo(pageKey, animated, replaceCurrentPage, parameters));
        }

        public Task NavigateTo<U>(bool animated = true, bool replaceCurrentPage = false, params object[] parameters)
        {
            return NavigateInSession<U>(() => _navigationService.NavigateTo<U>(animated, replaceCurrentPage, parameters));
        }

        public Task NavigateToModal(Page page, bool animated = true)
        {
            return NavigateInSession(page.GetType(), () => _navigationService.NavigateToModal(page, animated));
        }

        public Task NavigateToModal(Type pageType, bool animated = true, params object[] parameters)
        {
            return NavigateInSession(pageType, () => _navigationService.NavigateToModal(pageType, animated, parameters));
        }

        public Task NavigateToModal(string pageKey, bool animated = true, params object[] parameters)
        {
            return NavigateInSession(pageKey, () => _navigationService.NavigateToModal(pageKey, animated, parameters));
        }

        public Task NavigateToModal<U>(bool animated = true, params object[] parameters)
        {
            return NavigateInSession<U>(() => _navigationService.NavigateToModal<U>(animated, parameters));
        }

        public Task Remove(Type pageType)
        {
            return _navigationService.Remove(pageType);
        }

        public Task Remove(string pageKey)
        {
            return _navigationService.Remove(pageKey);
        }

        public Task Remove(int page)
        {
            return _navigationService.Remove(page);
        }

        public Task Remove(Type fromPage, Type toPage)
        {
            return _navigationService.Remove(fromPage, toPage);
        }

        public Task Remove(string fromPage, string toPage)
        {
            return _navigationService.Remove(fromPage, toPage);
        }

        public Task RemovePreviousPagesTo(string toPage, bool includedPage = true)
        {
            return _navigationService.RemovePreviousPagesTo(toPage, includedPage);
        }

        public Task RemovePreviousPagesTo(Type toPage, bool includedPage = true)
        {
            return _navigationService.RemovePreviousPagesTo(toPage, includedPage);
        }

        public Task Remove(int fromPage, int count)
        {
            return _navigationService.Remove(fromPage, count);
        }

        public Task Remove<U>()
        {
            return _navigationService.Remove<U>();
        }

        public Task Remove<U, V>()
        {
            return _navigationService.Remove<U, V>();
        }

        public Action<ILoginNavigationService> OnSessionExpiredDelegate { get; set; }

        /// <summary>
        /// Connects only when the session is not valid; with a valid session the end handler runs
        /// at once with SUCCEED, without contacting the session manager again.
        /// </summary>
        public Task Login(RedirectAfterLogin redirectAfterLogin = null)
        {
            if (!_sessionManager.IsSessionValid())
                return _sessionManager.Connect(async (connectionResult) =>
                {
                    await EndConnectionHandler(redirectAfterLogin, connectionResult);
                });
            else
                return EndConnectionHandler(redirectAfterLogin, ConnectionResult.SUCCEED);
        }

        private Task EndConnectionHandler(RedirectAfterLogin redirectAfterLogin, ConnectionResult connectionResult)
        {
            // Without a redirect the caller returns to the previous page through the wrapped
            // service, so this step does not pass the login filter.
            if (redirectAfterLogin == null)
            {
                return _navigationService.GoBack();
            }

            // A reported success is downgraded when the session is still invalid afterwards.
            // Example: Connect yields SUCCEED but IsSessionValid() is false, so the redirect
            // receives FAILED; other results pass through unchanged.
            if (!_sessionManager.IsSessionValid() && connectionResult == ConnectionResult.SUCCEED)
            {
                connectionResult = ConnectionResult.FAILED;
            }

            return redirectAfterLogin(connectionResult);
        }

        public async Task GoBackToLastPageWithoutLoginRequired()
        {
            // Pops one page per pass and re-checks both the current page and the session each
            // time. Example: with Home (public), then Account and Details (both logged) on the
            // stack and no valid session, it goes back twice and stops on Home; with a valid
            // session it does nothing.
            while (_navigationRegistry.IsLoginRequired(_navigationService.Current.PageKey) && !_sessionManager.IsSessionValid())
            {
                await _navigationService.GoBack();
            }
        }

        /// <summary>
        /// Must be called before the session manager raises the null user it is meant to skip.
        /// </summary>
        public void BypassOnceGoingBackToRootOnNullUser()
        {
            _bypassGoingBackToRootOnNullUser = true;
        }

        private Task NavigateInSession<U>(Func<Task> redirectAfterLoginSuccess)
        {
            // The typed and Type overloads reduce to a page key; if the registry's Resolve returns
            // null, the ?. operator passes a null key on to the filter.
            return NavigateInSession(_navigationRegistry.Resolve<U>()?.PageKey, redirectAfterLoginSuccess);
        }

        private Task NavigateInSession(Type pageType, Func<Task> redirectAfterLoginSuccess)
        {
            return NavigateInSession(_navigationRegistry.Resolve(pageType)?.PageKey, redirectAfterLoginSuccess);
        }

        private Task NavigateInSession(string pageKey, Func<Task> redirectAfterLoginSuccess)
        {
            // The navigation is handed over unstarted, so nothing moves unless the filter invokes
            // redirectAfterLoginSuccess.
            return _loginPageFilter.FilterOrRedirect(this, pageKey, redirectAfterLoginSuccess);
        }
    }
}
