/*
 * Wraps a navigation service so that every backward move first dismisses the popup page layer.
 * Each GoBack overload and GoBackToRoot awaits the popup manager's Dismiss and only then starts
 * the wrapped navigation, so the back move begins after dismissal completes; if Dismiss throws,
 * the back move does not start. Forward and modal navigation, Remove, RemovePreviousPagesTo,
 * ClearHistory, Current, CanGoBack and the four page events are passed through with no popup
 * handling.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Pages.Component.PopupPages;
using NormeZo.Forms.Extras.Navigations;
using Xamarin.Forms;
using NavigationEventArgs = NormeZo.Forms.Extras.Navigations.NavigationEventArgs;

namespace prinevio.Sources.Services.Navigation.PopupPages
{
    public class PopupPageAwareNavigationService : INavigationService
    {
        private readonly INavigationService _delegate;
        private readonly IPopupPageManager _popupPageManager;

        /// <summary>
        /// Handlers are attached to and detached from the wrapped service itself, so they fire for
        /// every navigation it performs, including ones not started through this wrapper.
        /// </summary>
        public event Action<NavigationEventArgs> PageCreated
        {
            add => _delegate.PageCreated += value;
            remove => _delegate.PageCreated -= value;
        }

        public event Action<NavigationEventArgs> PageRemoved
        {
            add => _delegate.PageRemoved += value;
            remove => _delegate.PageRemoved -= value;
        }

        public event Action<NavigationChangeEventArgs> PageChanging
        {
            add => _delegate.PageChanging += value;
            remove => _delegate.PageChanging -= value;
        }

        public event Action<NavigationChangeEventArgs> PageChanged
        {
            add => _delegate.PageChanged += value;
            remove => _delegate.PageChanged -= value;
        }

        public PopupPageAwareNavigationService(INavigationService navigationService, IPopupPageManager popupPageManager)
        {
            _delegate = navigationService;
            _popupPageManager = popupPageManager;
        }

        public PageMetadata Current => _delegate.Current;

        /// <summary>
        /// Forward navigation leaves any popup page as it is; only backward moves dismiss it.
        /// </summary>
        public Task NavigateTo(string pageKey, bool animated = true, bool replaceCurrentPage = false, params object[] parameters)
        {
            return _delegate.NavigateTo(pageKey, animated, replaceCurrentPage, parameters);
        }

        public Task NavigateTo(Page page, bool animated = true, bool replaceCurrentPage = false)
        {
            return _delegate.NavigateTo(page, animated, replaceCurrentPage);
        }

        public Task NavigateTo<T>(bool animated = true, bool replaceCurrentPage = false, params object[] parameters)
        {
            return _delegate.NavigateTo<T>(animated, replaceCurrentPage, parameters);
        }

        public Task NavigateTo(Type pageType, bool animated = true, bool replaceCurrentPage = false, params object[] parameters)
        {
            return _delegate.NavigateTo(pageType, animated, replaceCurrentPage, parameters);
        }

        public Task NavigateToModal(string pageKey, bool animated = true, params object[] parameters)
        {
            return _delegate.NavigateToModal(pageKey, animated, parameters);
        }

        public Task NavigateToModal(Page page, bool animated = true)
        {
            return _delegate.NavigateToModal(page, animated);
        }

        public Task NavigateToModal<T>(bool animated = true, params object[] parameters)
        {
            return _delegate.NavigateToModal<T>(animated, parameters);
        }

        public Task NavigateToModal(Type pageType, bool animated = true, params object[] parameters)
        {
            return _delegate.NavigateToModal(pageType, animated, parameters);
        }

        /// <summary>
        /// Answers from the wrapped service alone; the popup manager is not consulted.
        /// </summary>
        public bool CanGoBack()
        {
            return _delegate.CanGoBack();
        }

        /// <summary>
        /// Dismiss is awaited before the wrapped back navigation and is called even when no popup
        /// shows; what it does in that case is up to the popup manager.
        /// </summary>
        public async Task GoBack(string toPageKey, bool animated = true)
        {
            await _popupPageManager.Dismiss();
            await _delegate.GoBack(toPageKey, animated);
        }

        public async Task GoBack<T>(bool animated = true)
        {
            await _popupPageManager.Dismiss();
            await _delegate.GoBack<T>(animated);
        }

        public async Task GoBack(Type pageType, bool animated = true)
        {
            await _popupPageManager.Dismiss();
            await _delegate.GoBack(pageType, animated);
        }

        public async Task GoBack(bool animated = true)
        {
            await _popupPageManager.Dismiss();
            await _delegate.GoBack(animated);
        }

        /// <summary>
        /// Dismiss runs once regardless of count, and count is passed on unchanged, so dismissing
        /// the popup does not use up one of the steps.
        /// </summary>
        public async Task GoBack(int count, bool animated = true)
        {
            await _popupPageManager.Dismiss();
            await _delegate.GoBack(count, animated);
        }

        /// <summary>
        /// The predicate is only used by the wrapped service, so it is evaluated after popup
        /// dismissal has finished.
        /// </summary>
        public async Task GoBack(Func<Page, bool> predicate, bool animated = true)
        {
            await _popupPageManager.Dismiss();
            await _delegate.GoBack(predicate, animated);
        }

        public async Task GoBack(Func<Type, bool> predicate, bool animated = true)
        {
            await _popupPageManager.Dismiss();
            await _delegate.GoBack(predicate, animated);
        }

        public async Task GoBack(Func<string, bool> predicate, bool animated = true)
        {
            await _popupPageManager.Dismiss();
            await _delegate.GoBack(predicate, animated);
        }

        /// <summary>
        /// Same order as the other backward moves: popup dismissed first, then the wrapped stack
        /// unwound to its root.
        /// </summary>
        public async Task GoBackToRoot(bool animated = true)
        {
            await _popupPageManager.Dismiss();
            await _delegate.GoBackToRoot(animated);
        }

        /// <summary>
        /// Removals edit the wrapped history only and do not dismiss the popup.
        /// </summary>
        public Task Remove(int page)
        {
            return _delegate.Remove(page);
        }

        public Task Remove(string pageKey)
        {
            return _delegate.Remove(pageKey);
        }

        public Task Remove<T>()
        {
            return _delegate.Remove<T>();
        }

        public Task Remove(Type pageType)
        {
            return _delegate.Remove(pageType);
        }

        public Task Remove(int fromPage, int count)
        {
            return _delegate.Remove(fromPage, count);
        }

        public Task Remove(string fromPage, string toPage)
        {
            return _delegate.Remove(fromPage, toPage);
        }

        public Task Remove(Type fromPage, Type toPage)
        {
            return _delegate.Remove(fromPage, toPage);
        }

        public Task Remove<T, U>()
        {
            return _delegate.Remove<T, U>();
        }

        public Task RemovePreviousPagesTo(string toPage, bool includedPage = true)
        {
            return _delegate.RemovePreviousPagesTo(toPage, includedPage);
        }

        public Task RemovePreviousPagesTo(Type toPage, bool includedPage = true)
        {
            return _delegate.RemovePreviousPagesTo(toPage, includedPage);
        }

        /// <summary>
        /// Clearing history leaves the popup layer as it is.
        /// </summary>
        public Task ClearHistory()
        {
            return _delegate.ClearHistory();
        }
    }
}
