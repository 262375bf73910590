/*
 * Keeps at most one popup container and routes navigation, back and dismiss requests to it.
 * Navigation, back, show and dismiss calls are serialised through a one-slot semaphore. The first
 * navigation creates the container from its page through a factory and, unless told not to, shows
 * it through the popup service. Later navigations push sub-pages into the existing container.
 * Dismissing disposes the container, clears the reference and raises Dismissed, so the next
 * navigation starts a fresh popup.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using SeldeTo.Core.Component.Navigation.Page;
using NormeZo.Forms.Extras.Navigations.Configurations;
using NormeZo.Forms.Extras.Navigations.MultiNavigation;
using NormeZo.Forms.Extras.Navigations.PageFactories;
using Xamarin.Forms;

namespace prinevio.Sources.Pages.Component.PopupPages
{
    public class PopupPageManager : IPopupPageManager
    {
        private readonly IPopupPageService _popupPageService;
        private readonly INavigationRegistry _navigationRegistry;
        private readonly IPageFactory _pageFactory;
        private readonly Func<Page, IPopupPage> _popupPageFactory;

        /// <summary>
        /// Count 1 and max 1 make this an async lock. The private helpers run inside it, and
        /// calling Synchronized from within them would wait forever, because SemaphoreSlim is not
        /// reentrant.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Null when no popup exists, and set back to null after dismissal.
        /// </summary>
        private IPopupPage _multiPage;

        public PopupPageManager(
            IPopupPageService popupPageService,
            INavigationRegistry navigationRegistry,
            IPageFactory pageFactory)
            : this(popupPageService, navigationRegistry, pageFactory, page => new PopupMultiPage(page))
        {
        }

        /// <summary>
        /// The container type can be replaced through this factory; the public constructor supplies
        /// PopupMultiPage.
        /// </summary>
        internal PopupPageManager(
            IPopupPageService popupPageService,
            INavigationRegistry navigationRegistry,
            IPageFactory pageFactory,
            Func<Page, IPopupPage> popupPageFactory)
        {
            _popupPageService = popupPageService;
            _navigationRegistry = navigationRegistry;
            _pageFactory = pageFactory;
            _popupPageFactory = popupPageFactory;
        }

        public bool IsDisplaying { get; private set; }

        public event EventHandler Dismissed;

        public Task NavigateTo(string pageKey, params object[] parameters)
        {
            return Synchronized(() =>
            {
                var configuration = _navigationRegistry.Resolve(pageKey);
                var page = _pageFactory.Instanciate(configuration.PageType, parameters);

                return NavigateTo(page);
            });
        }

        public Task NavigateTo(Type pageType, params object[] parameters)
        {
            return Synchronized(() =>
            {
                var page = _pageFactory.Instanciate(pageType, parameters);
                return NavigateTo(page);
            });
        }

        public Task NavigateToWithoutDisplaying(string pageKey, params object[] parameters)
        {
            return Synchronized(() =>
            {
                var configuration = _navigationRegistry.Resolve(pageKey);
                var page = _pageFactory.Instanciate(configuration.PageType, parameters);

                // Builds the container without showing it, so Show can display it later. If a
                // container already exists, the page is simply pushed as a sub-page.
                return NavigateTo(page, showPage: false);
            });
        }

        public Task GoBack()
        {
            return Synchronized(async () =>
            {
                // With more than one sub-page, the top one is popped; with one or none, the whole
                // popup is dismissed. Example: with [A, B], B is removed and disposed; with [A],
                // the popup is dismissed.
                if (_multiPage?.SubPages != null && _multiPage.SubPages.Count > 1)
                {
                    // Captured before popping, so that it can be disposed after it has left the
                    // container.
                    var topPage = _multiPage.SubPages.Last();

                    await _multiPage.GoBackToPreviousSubPage();

                    (topPage as IDisposable)?.Dispose();
                }
                else
                {
                    await DismissMultiPage();
                }
            });
        }

        /// <summary>
        /// Not serialised through the semaphore. Returns false when there is no popup or the top
        /// page is not an IPePageDelegate, leaving the press to the caller.
        /// </summary>
        public bool OnBackButtonPressed()
        {
            if (_multiPage?.SubPages != null && _multiPage.SubPages.Count > 0)
            {
                var topPage = _multiPage.SubPages.Last();
                if (topPage is IPePageDelegate page)
                {
                    return page.OnAndroidBackButtonPressed();
                }
            }

            return false;
        }

        public Task Show()
        {
            return Synchronized(ShowMultiPage);
        }

        public Task Dismiss()
        {
            return Synchronized(DismissMultiPage);
        }

        private Task NavigateTo(Page page, bool showPage = true)
        {
            if (_multiPage == null)
            {
                _multiPage = _popupPageFactory(page);
                if (!showPage)
                {
                    return Task.CompletedTask;
                }

                return ShowMultiPage();
            }

            return _multiPage.NavigateToSubPage(page);
        }

        private async Task ShowMultiPage()
        {
            if (_multiPage != null)
            {
                await _popupPageService.Show(_multiPage);
                IsDisplaying = true;
            }
        }

        private async Task DismissMultiPage()
        {
            if (_multiPage != null)
            {
                // The service's dismiss, including its animation, finishes before IsDisplaying is
                // cleared and the container is disposed. Dismissed is raised last, once the state
                // has been reset.
                await _popupPageService.Dismiss(_multiPage);
                IsDisplaying = false;
                _multiPage.Dispose();
                _multiPage = null;

                Dismissed?.Invoke(this, EventArgs.Empty);
            }
        }

        private async Task Synchronized(Func<Task> func)
        {
            try
            {
                // Release in the finally block frees the slot even when func throws, so a failed
                // call does not block later ones.
                await _semaphore.WaitAsync();
                await func();
            }
            finally
            {
                _semaphore.Release();
            }
        }
    }
}
