/*
 * Keeps a page navigation history on top of a Xamarin.Forms INavigation and offers push, modal
 * push, go-back, remove and clear operations on it. Init must run first: it wraps the INavigation
 * in a NavigationStack that every other member reads and changes. Each public operation runs
 * inside Synchronized, resolves its target through the registry or by searching a snapshot of the
 * stack, and passes a PageMetadata entry to a private NavigateTo, GoBack or Remove. Those raise
 * PageChanging and PageChanged around stack changes, and hand each entry taken off the stack to
 * DeletePage, which raises PageRemoved and disposes the page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.Forms.Extras.Navigations.Configurations;
using NormeZo.Forms.Extras.Navigations.PageFactories;
using NormeZo.Forms.Extras.Navigations.SimpleNavigation;
using NormeZo.LoggerFacade;
using NormeZo.Utils.Extensions.Collections;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations
{
    public class NavigationService : INavigationService, IFormsNavigationAware
    {
        private static readonly ILogger Logger = global::NormeZo.LoggerFacade.Log.ForContext<NavigationService>();


        private readonly INavigationRegistry _navigationRegistry;
        private readonly IDeviceProxyService _deviceProxyService;
        private readonly IPageFactory _factory;
        /// <summary>
        /// Null until Init runs; AssertIsInitialized throws while it is still null.
        /// </summary>
        private INavigationStack _navigationStack;

        public NavigationService(INavigationRegistry registry, IDeviceProxyService deviceProxyService)
            : this(new PageFactory(), registry, deviceProxyService) { }

        /// <summary>
        /// Each event starts with a no-op handler, so it can be raised without a null check even
        /// when nobody has subscribed.
        /// </summary>
        public event Action<NavigationEventArgs> PageCreated = c => { };
        public event Action<NavigationEventArgs> PageRemoved = c => { };
        public event Action<NavigationChangeEventArgs> PageChanging = c => { };
        public event Action<NavigationChangeEventArgs> PageChanged = c => { };

        /// <summary>
        /// A count of one lets only one navigation operation run at a time; other callers wait
        /// asynchronously in Synchronized.
        /// </summary>
        private readonly SemaphoreSlim _navigationMutex = new SemaphoreSlim(1, 1);

        public NavigationService(IPageFactory pageFactory, INavigationRegistry navigationRegistry, IDeviceProxyService deviceProxyService)
        {
            _factory = pageFactory;
            _navigationRegistry = navigationRegistry;
            _deviceProxyService = deviceProxyService;
        }

        public void Init(INavigation navigation)
        {
            _navigationStack = new NavigationStack(navigation, _navigationRegistry, _deviceProxyService);
        }

        public Task GoBack(bool animated = true)
        {
            return Synchronized(() =>
            {
                // The code treats index 0 of the snapshot as the current page, so Skip(1) picks
                // the entry just below it; this is null when there is no lower entry.
                var pageToGoBack = _navigationStack.ToList().Skip(1).FirstOrDefault();

                return GoBack(pageToGoBack, animated);
            });
        }

        public Task GoBack(int count, bool animated = true)
        {
            return Synchronized(() =>
            {
                // The clamp keeps the index on the root at most. Example: 3 entries and count 5
                // gives 2, the last entry. A count of 0 selects the current page, which the
                // private GoBack ignores.
                count = Math.Min(count, _navigationStack.Count - 1);
                var pageToGoBack = _navigationStack.ToList().Skip(count).FirstOrDefault();

                return GoBack(pageToGoBack, animated);
            });
        }

        public Task GoBack(string toPageKey, bool animated = true)
        {
            return Synchronized(() =>
            {
                // Searches from the top, so the nearest entry with that key is chosen.
                var pageToGoBack = _navigationStack.ToList().FirstOrDefault(arg => arg.PageKey == toPageKey);
                return GoBack(pageToGoBack, animated);
            });
        }

        public Task GoBack<T>(bool animated = true)
        {
            return Synchronized(() =>
            {
                // Uses InternalGoBack rather than a public overload, because a public overload
                // would wait on the semaphore this call already holds.
                var config = _navigationRegistry.ResolveOrDefault(typeof(T));
                return InternalGoBack(config.PageKey, animated);
            });
        }

        public Task GoBack(Type pageType, bool animated = true)
        {
            return Synchronized(() =>
            {
                var config = _navigationRegistry.ResolveOrDefault(pageType);
                return InternalGoBack(config.PageKey, animated);
            });
        }

        public Task GoBackToRoot(bool animated = true)
        {
            return Synchronized(() =>
            {
                return InternalGoBackToRoot(animated);
            });
        }

        public Task GoBack(Func<Page, bool> predicate, bool animated = true)
        {
            return Synchronized(() =>
            {
                return GoBack(predicate, metadata => metadata.Page, animated);
            });
        }

        public Task GoBack(Func<Type, bool> predicate, bool animated = true)
        {
            return Synchronized(() =>
            {
                return GoBack(predicate, metadata => metadata.Page.GetType(), animated);
            });
        }

        public Task GoBack(Func<string, bool> predicate, bool animated = true)
        {
            return Synchronized(() =>
            {
                return GoBack(predicate, metadata => metadata.PageKey, animated);
            });
        }

        /// <summary>
        /// Walks the snapshot from the top, skips the current page, and goes back to the first
        /// entry whose projected value passes the predicate. If none passes, it goes to the root
        /// instead of doing nothing. Example: stack [C, B, A] with the predicate true only for A
        /// goes to A; with no match it also lands on A.
        /// </summary>
        private Task GoBack<T>(Func<T, bool> predicate, Func<PageMetadata, T> keyValue, bool animated = true)
        {
            foreach (var page in _navigationStack.ToList())
            {
                if (page.Page != Current.Page && predicate(keyValue(page)))
                {
                    return GoBack(page, animated);
                }
            }
            return InternalGoBackToRoot(animated);
        }

        /// <summary>
        /// Private helpers like this one take no lock and are called only from code already inside
        /// Synchronized.
        /// </summary>
        private Task InternalGoBack(string toPageKey, bool animated = true)
        {
            var pageToGoBack = _navigationStack.ToList().FirstOrDefault(arg => arg.PageKey == toPageKey);
            return GoBack(pageToGoBack, animated);
        }

        private Task InternalGoBackToRoot(bool animated = true)
        {
            // The last snapshot entry is treated as the root.
            var pageToGoBack = _navigationStack.ToList().LastOrDefault();
            return GoBack(pageToGoBack, animated);
        }

        public Task NavigateToModal(string pageKey, bool animated = true, params object[] parameters)
        {
            return Synchronized(() =>
            {
                var pageConfig = _navigationRegistry.Resolve(pageKey);
                // The page is built and PageCreated is raised before NavigateTo decides anything,
                // so it also happens when NavigateTo then refuses the push under a modal head.
                var page = CreatePage(pageConfig, parameters);

                return NavigateTo(page, pageConfig, animated, isModal: true, replaceCurrentPage: false);
            });
        }

        public Task NavigateToModal<T>(bool animated = true, params object[] parameters)
        {
            return Synchronized(() =>
            {
                var pageConfig = _navigationRegistry.ResolveOrDefault<T>();
                var page = CreatePage(pageConfig, parameters);

                return NavigateTo(page, pageConfig, animated, isModal: true, replaceCurrentPage: false);
            });
        }

        public Task NavigateToModal(Type pageType, bool animated = true, params object[] parameters)
        {
            return Synchronized(() =>
            {
                var pageConfig = _navigationRegistry.ResolveOrDefault(pageType);
                var page = CreatePage(pageConfig, parameters);

                return NavigateTo(page, pageConfig, animated, isModal: true, replaceCurrentPage: false);
            });
        }

        public Task NavigateToModal(Page page, bool animated = true)
        {
            return Synchronized(() =>
            {
                // The caller's page is used as is, so no PageCreated event is raised for it.
                var pageConfig = _navigationRegistry.ResolveOrDefault(page.GetType());
                return NavigateTo(page, pageConfig, animated, isModal: true, replaceCurrentPage: false);
            });
        }

        public Task NavigateTo(string pageKey, bool animated = true, bool replaceCurrentPage = false, params object[] parameters)
        {
            return Synchronized(() =>
            {
                var pageConfig = _navigationRegistry.Resolve(pageKey);
                var page = CreatePage(pageConfig, parameters);

                return NavigateTo(page, pageConfig, animated, isModal: false, replaceCurrentPage);
            });
        }

        public Task NavigateTo<T>(bool animated = true, bool replaceCurrentPage = false, params object[] parameters)
        {
            return Synchronized(() =>
            {
                var pageConfig = _navigationRegistry.ResolveOrDefault<T>();
                var page = CreatePage(pageConfig, parameters);

                return NavigateTo(page, pageConfig, animated, isModal: false, replaceCurrentPage);
            });

        }

        public Task NavigateTo(Type pageType, bool animated = true, bool replaceCurrentPage = false, params object[] parameters)
        {
            return Synchronized(() =>
            {
                var pageConfig = _navigationRegistry.ResolveOrDefault(pageType);
                var page = CreatePage(pageConfig, parameters);

                return NavigateTo(page, pageConfig, animated, isModal: false, replaceCurrentPage);
            });
        }

        public Task NavigateTo(Page page, bool animated = true, bool replaceCurrentPage = false)
        {
            return Synchronized(() =>
            {
                var pageConfig = _navigationRegistry.ResolveOrDefault(page.GetType());
                return NavigateTo(page, pageConfig, animated, isModal: false, replaceCurrentPage);
            });
        }

        public Task ClearHistory()
        {
            return Synchronized(async () =>
            {
                // Every entry the stack reports as cleared goes through DeletePage.
                var pagesRemoved = await _navigationStack.ClearHistory();
                foreach (var pageRemoved in pagesRemoved)
                {
                    DeletePage(pageRemoved);
                }
            });
        }

        public Task Remove(int page)
        {
            return Synchronized(() =>
            {
                // Remove ignores a null result.
                var pageToRemove = _navigationStack.PeekOrDefault(page);
                return Remove(pageToRemove);
            });
        }

        public Task Remove(string pageKey)
        {
            return Synchronized(() =>
            {
                var navigationEntryToRemove = _navigationStack.ToList().FirstOrDefault(p => p.PageKey == pageKey);
                return Remove(navigationEntryToRemove);
            });
        }

        public Task Remove<T>()
        {
            return Synchronized(() =>
            {
                // Compares the exact runtime type, so instances of subclasses of T don't match.
                var navigationEntryToRemove = _navigationStack.ToList().FirstOrDefault(p => p.Page.GetType() == typeof(T));
                return Remove(navigationEntryToRemove);
            });
        }

        public Task Remove(Type pageType)
        {
            return Synchronized(() =>
            {
                var navigationEntryToRemove = _navigationStack.ToList().FirstOrDefault(p => p.Page.GetType() == pageType);
                return Remove(navigationEntryToRemove);
            });
        }

        public Task Remove(int fromPage, int count)
        {
            return Synchronized(() =>
            {
                var pagesToRemove = _navigationStack.ToList().Slice(fromPage, count);
                return Remove(pagesToRemove);
            });
        }

        public Task RemovePreviousPagesTo(string toPage, bool includedPage = true)
        {
            // Finds the position of the first entry with that key and passes it to the private
            // overload, which does the removal under the lock this call holds.
            return Synchronized(() => RemovePreviousPagesTo(_navigationStack.ToList().IndexOf(_navigationStack.ToList().FirstOrDefault(p => p.PageKey == toPage)),
                                                            includedPage));
        }

        public Task RemovePreviousPagesTo(Type toPage, bool includedPage = true)
        {
            return Synchronized(() => RemovePreviousPagesTo(_navigationStack.ToList().IndexOf(_navigationStack.ToList().FirstOrDefault(p => p.Page.GetType() == toPage)),
                                                            includedPage));
        }

        /// <summary>
        /// toIndex is the matched entry's position. With includedPage false it is lowered by one so
        /// the match itself stays. Example: a match at 3 with includedPage false passes Slice(1,
        /// 2). A result below 0, such as a match at 0 with includedPage false, logs a warning and
        /// removes nothing.
        /// </summary>
        private async Task RemovePreviousPagesTo(int toIndex, bool includedPage)
        {
            if (!includedPage)
            {
                --toIndex;
            }

            if (toIndex > -1)
            {
                // Calls the private Remove, not a public one, because the caller already holds the
                // semaphore.
                await Remove(_navigationStack.ToList().Slice(1, toIndex));
            }
            else
            {
                Logger.Warn("Can't RemovePreviousPagesTo(toIndex) : " + toIndex);
            }
        }

        public Task Remove(string fromPage, string toPage)
        {
            return Synchronized(() =>
            {
                var pagesToRemove =
                    _navigationStack.ToList().Slice(p1 => p1.PageKey == fromPage, p2 => p2.PageKey == toPage);
                return Remove(pagesToRemove);
            });
        }

        public Task Remove(Type fromPage, Type toPage)
        {
            return Synchronized(() =>
            {
                var pagesToRemove =
                    _navigationStack.ToList().Slice(p1 => p1.Page.GetType() == fromPage, p2 => p2.Page.GetType() == toPage);
                return Remove(pagesToRemove);
            });
        }

        public Task Remove<FromType, ToType>()
        {
            return Synchronized(() =>
            {
                var pagesToRemove =
                    _navigationStack.ToList().Slice(p1 => p1.Page.GetType() == typeof(FromType), p2 => p2.Page.GetType() == typeof(ToType));
                return Remove(pagesToRemove);
            });
        }

        /// <summary>
        /// Run at the start of the private NavigateTo and GoBack, so a push or go-back before Init
        /// fails with this message.
        /// </summary>
        private void AssertIsInitialized()
        {
            if (_navigationStack == null)
            {
                throw new Exception("NavigationService must be initialized with Init(INavagation navigation) before use");
            }
        }

        /// <summary>
        /// PageRemoved is raised before Dispose, so handlers still get an undisposed page.
        /// </summary>
        private void DeletePage(PageMetadata m)
        {
            PageRemoved(new NavigationEventArgs(m.PageKey, m.Page));

            var disposablePage = m.Page as IDisposable;
            if (disposablePage != null)
            {
                disposablePage.Dispose();
            }
        }

        public bool CanGoBack()
        {
            // True only when there is at least one entry below the current page.
            return _navigationStack.Count > 1;
        }

        /// <summary>
        /// Can be null when the stack is empty; the private GoBack allows for this with
        /// null-conditional access.
        /// </summary>
        public PageMetadata Current => _navigationStack.PeekOrDefault();

        private Page CreatePage(PageConfiguration pageConfig, object[] parameters)
        {
            var page = _factory.Instanciate(pageConfig.PageType, parameters);
            PageCreated(new NavigationEventArgs(pageConfig.PageKey, page));
            return page;
        }

        private async Task NavigateTo(Page p, PageConfiguration pageConfig, bool animated, bool isModal,
                                      bool replaceCurrentPage)
        {
            AssertIsInitialized();

            var head = _navigationStack.PeekOrDefault();

            // A modal head blocks non-modal pushes: the method logs a warning and returns without
            // events or a push.
            if (head != null && head.IsModal && !isModal)
            {
                Logger.Warn("Can't NavigateTo(modal=false) on Modal page");
                return;
            }

            var key = pageConfig.PageKey;

            // The same arguments object goes to both events; the "from" fields are null when the
            // stack was empty.
            var eventArg = new NavigationChangeEventArgs(head?.PageKey, head?.Page, key, p);

            PageChanging(eventArg);
            // NoHistory from the configuration is stored in the entry, so this page is dropped
            // when the next non-modal page is pushed on top of it.
            await _navigationStack.PushAsync(new PageMetadata(key, p, isModal, pageConfig.NoHistory), animated);
            PageChanged(eventArg);

            if (head != null)
            {
                // The old head is removed only after the new page is pushed, and never on a modal
                // push. Example: head A has NoHistory; a normal push of B leaves [B], while a
                // modal push of B leaves [B, A].
                if (replaceCurrentPage || head.NoHistory)
                {
                    if (!isModal)
                    {
                        await _navigationStack.Remove(head);
                        DeletePage(head);
                    }
                }
            }
        }

        private async Task GoBack(PageMetadata toPage, bool animated)
        {
            AssertIsInitialized();

            var current = Current;
            // Reference comparison, because PageMetadata overrides Equals but not ==. When the
            // target is already current or isn't in the stack, nothing happens and no event is
            // raised.
            if (current == toPage || !_navigationStack.Contains(toPage))
            {
                return;
            }

            var eventArg = new NavigationChangeEventArgs(current?.PageKey, current?.Page, toPage?.PageKey, toPage?.Page);
            PageChanging(eventArg);
            // Pops from the top while the entry isn't the target (by reference). The popped
            // entries are deleted only after PageChanged is raised.
            var pagesToRemove = await _navigationStack.PopWhileAsync(m => m != toPage, animated);
            PageChanged(eventArg);

            if (pagesToRemove.Count > 0)
            {
                foreach (var pageRemove in pagesToRemove)
                {
                    DeletePage(pageRemove);
                }
            }
        }

        /// <summary>
        /// Removes entries one at a time. A modal entry throws and stops the loop, and the removals
        /// already done stay in effect.
        /// </summary>
        private async Task Remove(IList<PageMetadata> pagesToRemove)
        {
            foreach (var pageToRemove in pagesToRemove)
            {
                await Remove(pageToRemove);
            }
        }

        private async Task Remove(PageMetadata pageToRemove)
        {
            // A null entry is a no-op, so a lookup with FirstOrDefault that finds nothing can be
            // passed straight in.
            if (pageToRemove == null)
            {
                return;
            }
            // Modal entries can't be removed this way; only popping through GoBack takes them off.
            if (pageToRemove.IsModal)
            {
                throw new Exception("Can't remove modal page");
            }
            await _navigationStack.Remove(pageToRemove);
            DeletePage(pageToRemove);
        }

        /// <summary>
        /// Release sits in finally, so the lock is freed even when func throws. The semaphore isn't
        /// reentrant, so calling a public member from inside func would wait forever.
        /// </summary>
        private async Task Synchronized(Func<Task> func)
        {
            try
            {
                await _navigationMutex.WaitAsync();
                await func();
            }
            finally
            {
                _navigationMutex.Release();
            }
        }
    }
}
