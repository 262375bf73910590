/*
 * Pushes a page onto the navigation or modal stack, either a supplied instance or one built by the
 * page factory from a type or registered key. The public To methods run inside Synchronized, which
 * holds the service's NavigationMutex across the awaited push, and all end in NavigateTo.
 * NavigateTo raises PageChanging, pushes, raises PageChanged, and then, for a non-modal push,
 * removes the previous page when the navigator was built to replace it or its configuration is
 * marked NoHistory. Pages built here raise PageCreated as soon as they exist, before the push.
 */
using System;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.Navigations.Configurations;
using NormeZo.Forms.Extras.Navigations.PageFactories;
using Xamarin.Forms;
using NormeZo.LoggerFacade;

namespace NormeZo.Forms.Extras.Navigations.FluentNavigation
{
    public class NavigateToNavigator : INavigateToNavigator
    {
        private static readonly ILogger Logger = Log.ForContext<NavigateToNavigator>();

        private readonly FluentNavigationService _navigation;

        private readonly NavigationWrapper _stack;

        private readonly INavigationRegistry _registry;

        private readonly IPageFactory _factory;

        private readonly bool _animated;

        private readonly bool _replaceCurrentPage;

        private readonly bool _modal;

        /// <summary>
        /// The stack and registry are read from the service once, here, so Init must already have
        /// run.
        /// </summary>
        internal NavigateToNavigator(FluentNavigationService navigation, IPageFactory pageFactory, bool animated, bool replaceCurrentPage, bool modal)
        {
            _factory = pageFactory;
            _navigation = navigation;
            _stack = navigation.Navigation;
            _registry = navigation.Registry;
            _animated = animated;
            _replaceCurrentPage = replaceCurrentPage;
            _modal = modal;
        }

        private async Task Synchronized(Func<Task> func)
        {
            try
            {
                await _navigation.NavigationMutex.WaitAsync();
                await func();
            }
            finally
            {
                _navigation.NavigationMutex.Release();
            }
        }

        /// <summary>
        /// Navigate to specified page.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="page">Page.</param>
        public Task To(Page page)
        {
            return Synchronized(() =>
            {
                var pageConfig = _registry.ResolveOrDefault(page.GetType());
                // The page already exists, so no PageCreated event is raised for it.
                return NavigateTo(page, pageConfig, _animated, _modal, _replaceCurrentPage);
            });
        }

        /// <summary>
        /// Navigate to page with specified type.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="pageType">Page type.</param>
        /// <param name="parameters">Constructor Parameters.</param>
        public Task To(Type pageType, params object[] parameters)
        {
            return Synchronized(() =>
            {
                var pageConfig = _registry.ResolveOrDefault(pageType);

                var page = CreatePage(pageConfig, parameters);

                return NavigateTo(page, pageConfig, _animated, _modal, _replaceCurrentPage);
            });
        }

        /// <summary>
        /// Navigate to page with specified page key.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="pageKey">Page key.</param>
        /// <param name="parameters">Constructor Parameters.</param>
        public Task To(string pageKey, params object[] parameters)
        {
            return Synchronized(() =>
            {
                // Unlike the type overloads, a key goes through Resolve instead of
                // ResolveOrDefault.
                var pageConfig = _registry.Resolve(pageKey);

                var page = CreatePage(pageConfig, parameters);

                return NavigateTo(page, pageConfig, _animated, _modal, _replaceCurrentPage);
            });
        }

        /// <summary>
        /// Navigate to page with specified type.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="parameters">Constructor Parameters.</param>
        /// <typeparam name="T">The page type.</typeparam>
        public Task To<T>(params object[] parameters)
        {
            // Not wrapped in Synchronized itself: To(Type) takes NavigationMutex, and wrapping it
            // here would wait on a semaphore already held.
            return To(typeof(T), parameters);
        }

        private async Task NavigateTo(
            Page p,
            PageConfiguration pageConfig,
            bool animated,
            bool isModal,
            bool replaceCurrentPage)
        {
            // Read as the page being left; it is null before the first push, in which case no
            // from-configuration is resolved.
            var currentPage = _stack.Head;

            PageConfiguration currentPageConfig = null;

            if (currentPage != null)
            {
                // While a modal page is open, a non-modal push is refused with a warning and no
                // change events; a modal push on top of a modal is allowed.
                if (_stack.ModalStack.Count > 0 && !isModal)
                {
                    Logger.Warn("Can't NavigateTo(modal=false) on Modal page");
                    return;
                }

                currentPageConfig = _registry.ResolveOrDefault(currentPage.GetType());
            }

            var toPageKey = pageConfig.PageKey;

            var eventArg = new NavigationChangeEventArgs(currentPageConfig?.PageKey, currentPage, toPageKey, p);

            _navigation.DispatchPageChangingEvent(eventArg);

            await _stack.PushAsync(p, isModal, animated);
            
            _navigation.DispatchPageChangedEvent(eventArg);

            // Example: if the stack is A, B and B's configuration has NoHistory, pushing C gives
            // A, B, C and then B is removed, leaving A, C. The previous page is dropped the same
            // way when replaceCurrentPage is true.
            if (currentPage != null && (replaceCurrentPage || (currentPageConfig != null && currentPageConfig.NoHistory)))
            {
                // A modal push keeps the page beneath it even when that page is NoHistory or
                // replacement was requested.
                if (!isModal)
                {
                    _stack.RemovePage(currentPage);
                    // Whatever the type of navigation we're passing through, we must
                    // delete the destroyed pages at the same time. This way, we have a perfect
                    // sync between deletion events and the current stack state.
                    _navigation.DeletePage(currentPage, currentPageConfig);
                }
            }
            
        }

        /// <summary>
        /// PageCreated is raised as soon as the factory returns, before NavigateTo runs.
        /// </summary>
        private Page CreatePage(PageConfiguration pageConfig, object[] parameters)
        {
            var page = _factory.Instanciate(pageConfig.PageType, parameters);
            _navigation.DispatchPageCreatedEvent(new NavigationEventArgs(pageConfig.PageKey, page));
            return page;
        }
    }
}
