/*
 * Moves back to an earlier page in the navigation wrapper, chosen by position, type, registered
 * key, predicate, or the root. Every public method runs its work inside Synchronized, which holds
 * the service's NavigationMutex for the whole asynchronous pop, so two back navigations cannot
 * interleave. Each path ends in GoBack, which raises PageChanging, pops pages until the target is
 * on top, raises PageChanged, and then hands each popped page to the service's DeletePage. The
 * stack and registry are copied from the service when the navigator is built.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.Navigations.Configurations;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations.FluentNavigation
{
    public class GoBackNavigator : IGoBackNavigator
    {
        private readonly FluentNavigationService _navigation;

        private readonly NavigationWrapper _stack;

        private readonly INavigationRegistry _registry;

        private readonly bool _animated;

        internal GoBackNavigator(FluentNavigationService navigation, bool animated)
        {
            _navigation = navigation;
            _stack = navigation.Navigation;
            _registry = navigation.Registry;
            _animated = animated;
        }

        /// <summary>
        /// Back to previous page.
        /// </summary>
        /// <returns>The task.</returns>
        public Task ToPreviousPage()
        {
            return Synchronized(() =>
            {
                // Index 0 is the current page (GoBack compares it with PeekOrDefault(0)), so index
                // 1 is the page just below; with a single page the result is null.
                var page = _stack.ToList().Skip(1).FirstOrDefault();
                return GoBack(page, _animated);
            });
        }

        /// <summary>
        /// Back to the specified number of previous pages.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="count">Count.</param>
        public Task To(int count)
        {
            return Synchronized(() =>
            {
                // Clamps to the deepest page. Example: with 3 pages and count 5, count becomes 2
                // and the third element is chosen; count 0 picks the current page, which GoBack
                // ignores, and a negative count acts like 0 because Skip treats it so.
                count = Math.Min(count, _stack.Count - 1);
                var page = _stack.ToList().Skip(count).FirstOrDefault();
                return GoBack(page, _animated);
            });
        }

        /// <summary>
        /// Back to a page with specified type.
        /// </summary>
        /// <returns>The task.</returns>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public Task To<T>()
        {
            return Synchronized(() =>
            {
                var pageConfig = _registry.ResolveOrDefault<T>();
                // The key is turned back into a type inside InternalTo, so only pages of that
                // exact type match.
                return InternalTo(pageConfig.PageKey);
            });
        }

        /// <summary>
        /// Back to a page with specified type.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="pageType">Page type.</param>
        public Task To(Type pageType)
        {
            return Synchronized(() =>
            {
                var pageConfig = _registry.ResolveOrDefault(pageType);
                return InternalTo(pageConfig.PageKey);
            });
        }

        /// <summary>
        /// Backs to a page with specified page key.
        /// </summary>
        /// <returns>The to.</returns>
        /// <param name="pageKey">Page key.</param>
        public Task To(string pageKey)
        {
            return Synchronized(() =>
            {
                return InternalTo(pageKey);
            });
        }

        /// <summary>
        /// Backs to root page.
        /// </summary>
        /// <returns>The root.</returns>
        public Task ToRoot()
        {
            return Synchronized(() =>
            {
                // The last element of the list is taken as the root.
                var page = _stack.ToList().LastOrDefault();
                return GoBack(page, _animated);
            });
        }

        /// <summary>
        /// Back to a page meeting specified condiction.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="predicate">Predicate.</param>
        public Task To(Func<Page, bool> predicate)
        {
            return Synchronized(() =>
            {
                // Calls the private two-argument overload, not a public one, so NavigationMutex is
                // not requested a second time while it is held.
                return To(predicate, (page) => page);
            });
        }

        /// <summary>
        /// Back to a page meeting specified condiction.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="predicate">Predicate.</param>
        public Task To(Func<Type, bool> predicate)
        {
            return Synchronized(() =>
            {
                return To(predicate, (page) => page.GetType());
            });
        }

        /// <summary>
        /// Back to a page meeting specified condiction.
        /// </summary>
        /// <returns>The task.</returns>
        /// <param name="predicate">Predicate.</param>
        public Task To(Func<string, bool> predicate)
        {
            return Synchronized(() =>
            {
                return To(predicate, (page) =>
                {
                    // Each page is looked up in the registry to get the key the predicate
                    // receives.
                    var pageConfig = _registry.ResolveOrDefault(page.GetType());
                    return pageConfig.PageKey;
                });
            });
        }

        /// <summary>
        /// Scans from index 0 upward, skipping the page reported by Current, and goes back to the
        /// first page whose projected value satisfies the predicate. If nothing matches it falls
        /// back to the last element, so an unmatched predicate returns to the root rather than
        /// doing nothing.
        /// </summary>
        Task To<T>(Func<T, bool> predicate, Func<Page, T> keyValue)
        {
            foreach (Page page in _stack.ToList())
            {
                if (page != _navigation.Current.Page)
                {
                    if (predicate(keyValue(page)))
                    {
                        return GoBack(page, _animated);
                    }
                }
            }

            var lastPage = _stack.ToList().LastOrDefault();

            return GoBack(lastPage, _animated);
        }

        Task InternalTo(string pageKey)
        {
            var pageConfig = _registry.Resolve(pageKey);

            // Compares exact runtime types, so a subclass of the registered type does not match;
            // the first match in list order, the one nearest the current page, wins.
            var page = _stack.ToList().FirstOrDefault(arg => pageConfig.PageType == arg.GetType());

            return GoBack(page, _animated);
        }

        async Task GoBack(Page toPage, bool animated)
        {
            var currentPage = _stack.PeekOrDefault(0);

            // Going back to the current page, or to a page the wrapper does not contain, ends here
            // without raising any event.
            if (currentPage == toPage || !_stack.Contains(toPage))
                return;

            PageConfiguration fromPageConfig = (currentPage != null) ? _registry.ResolveOrDefault(currentPage.GetType()) : null;
            PageConfiguration toPageConfig = _registry.ResolveOrDefault(toPage.GetType());
            NavigationChangeEventArgs eventArg = new NavigationChangeEventArgs(
                fromPageConfig?.PageKey,
                currentPage,
                toPageConfig?.PageKey,
                toPage);

            // Subscribers see PageChanging before any page is popped and PageChanged only after
            // the awaited pop completes.
            _navigation.DispatchPageChangingEvent(eventArg);

            var oldPages = await _stack.PopWhileAsync(m => m != toPage, animated);

            _navigation.DispatchPageChangedEvent(eventArg);

            // Popped pages are removed only after PageChanged, each raising PageRemoved and then
            // being disposed.
            if (oldPages.Count > 0)
            {
                foreach (var pageToDelete in oldPages)
                {
                    _navigation.DeletePage(pageToDelete);
                }
            }
        }

        /// <summary>
        /// Holds NavigationMutex across the whole awaited func and releases it in finally, so a
        /// failed navigation does not leave later navigations waiting.
        /// </summary>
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
    }
}
