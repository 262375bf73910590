/*
 * Wraps a Xamarin.Forms INavigation so that pages registered under a container type are held as
 * sub-pages of an IMultiPage rather than sitting directly on the stack. Init must be called before
 * any other member, because every operation reads the base navigation it stores. Pushing a
 * registered page either hands it to a container of the right type already on top, or wraps it in
 * a new container built by the page factory. Popping and removing act on sub-pages first and drop
 * a container only when it has no sub-pages left. NavigationStack flattens containers into their
 * sub-pages, and modal calls pass straight through.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.Navigations.PageFactories;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations.MultiNavigation
{
    public class MultiNavigation : INavigation, IFormsNavigationAware
    {
        private readonly IMultiPageRegistry _registry;
        private readonly IPageFactory _pageFactory;
        /// <summary>
        /// Stays null until Init runs, so any earlier call throws a NullReferenceException.
        /// </summary>
        private INavigation _baseNavigation;

        public MultiNavigation(IMultiPageRegistry registry, IPageFactory pageFactory) {
            _registry = registry;
            _pageFactory = pageFactory;
        }

        public void Init(Xamarin.Forms.INavigation navigation) {
            _baseNavigation = navigation;
        }

        public Task PushAsync(Page page, bool animated) {
            // A null container type means the page's type is not registered under any container,
            // so it is pushed as an ordinary page.
            var containerType = _registry.GetContainerType(page);

            if (containerType == null) {
                return _baseNavigation.PushAsync(page, animated);
            }
            var last = _baseNavigation.NavigationStack.LastOrDefault();

            //if the last page in the stack is a multipage we navigate directly to its subpage
            if (last is IMultiPage lastPage && lastPage.GetType() == containerType) {
                return lastPage.NavigateToSubPage(page);
            }
            // The page is the only argument, so the container needs a constructor whose first
            // parameter accepts it and whose other parameters all have defaults.
            var newPage = _pageFactory.Instanciate(containerType, new object[] {page});
            return _baseNavigation.PushAsync(newPage, animated);
        }

        public Task<Page> PopAsync(bool animated) {
            var page = _baseNavigation.NavigationStack.LastOrDefault() as IMultiPage;

            // The last sub-page is never popped on its own: with one sub-page left, the whole
            // container is popped from the base stack, taking that sub-page with it.
            if (page != null && _registry.IsRegistered(page.GetType()) && page.SubPages.Count > 1) {
                return page.GoBackToPreviousSubPage();
            }
            return _baseNavigation.PopAsync(animated);
        }

        public void RemovePage(Page pageToRemove) {
            var containerType = _registry.GetContainerType(pageToRemove);

            if (containerType == null) {
                _baseNavigation.RemovePage(pageToRemove);
                return;
            }

            // Only the first container holding the page is changed; the loop breaks once the
            // container still has sub-pages.
            foreach (var page in _baseNavigation.NavigationStack) {
                if (page is IMultiPage multiPage && multiPage.SubPages.Contains(pageToRemove)) {
                    multiPage.RemoveSubPage(pageToRemove);

                    if (multiPage.SubPages.Count > 0) {
                        break;
                    }
                    // The container is removed once it has become empty, and the method returns at
                    // once rather than go on enumerating the stack it has just changed.
                    _baseNavigation.RemovePage(page);
                    return;
                }
            }
        }

        public IReadOnlyList<Page> NavigationStack {
            get {
                var pageStack = new List<Page>();

                // For example, a base stack [A, M(B, C)] where M is a multipage is reported as [A,
                // B, C].
                foreach (var page in _baseNavigation.NavigationStack) {
                    if (page is IMultiPage multiPage) {
                        pageStack.AddRange(multiPage.SubPages);
                    }
                    else {
                        pageStack.Add(page);
                    }
                }
                return pageStack;
            }
        }

        public void InsertPageBefore(Page page, Page before) {
            var containerType = _registry.GetContainerType(page);
            // When the anchor page is a sub-page, the insertion targets its container, since the
            // base navigation only holds the container.
            var target = _baseNavigation.NavigationStack.FirstOrDefault(p => p is IMultiPage m && m.SubPages.Contains(before)) ?? before;

            if (containerType == null) {
                _baseNavigation.InsertPageBefore(page, target);
                return;
            }
            // Unlike PushAsync, a registered page always gets a new container here, even when the
            // neighbouring page is already a container of that type.
            var newPage = _pageFactory.Instanciate(containerType, new object[] {page});
            _baseNavigation.InsertPageBefore(newPage, target);
        }

        public Task PushAsync(Page page) {
            return PushAsync(page, true);
        }

        public Task<Page> PopAsync() {
            return PopAsync(true);
        }

        public Task PopToRootAsync() {
            return _baseNavigation.PopToRootAsync();
        }

        public Task PushModalAsync(Page page) {
            return _baseNavigation.PushModalAsync(page);
        }

        public Task<Page> PopModalAsync() {
            return _baseNavigation.PopModalAsync();
        }

        public Task PopToRootAsync(bool animated) {
            return _baseNavigation.PopToRootAsync(animated);
        }

        public Task PushModalAsync(Page page, bool animated) {
            return _baseNavigation.PushModalAsync(page, animated);
        }

        public Task<Page> PopModalAsync(bool animated) {
            return _baseNavigation.PopModalAsync(animated);
        }

        public IReadOnlyList<Page> ModalStack => _baseNavigation.ModalStack;
    }
}
