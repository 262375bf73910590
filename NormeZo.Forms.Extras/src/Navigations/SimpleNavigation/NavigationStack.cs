/*
 * Keeps a stack of PageMetadata that mirrors a Xamarin.Forms INavigation, with modal pages above
 * the ordinary ones, and applies each change to both the mirror and the real navigation.
 * Construction seeds the mirror from the navigation's existing page and modal stacks. Removals
 * choose between popping and RemovePage depending on whether the page is on top of its stack, with
 * an extra rule on Android. Enumeration and ToList return the top page first, as Stack<T> does.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.Forms.Extras.Navigations.Configurations;
using NormeZo.Utils.Extensions.Collections;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations.SimpleNavigation
{
    public class NavigationStack : INavigationStack
    {
        private readonly INavigation _navigation;
        private readonly INavigationRegistry _registry;
        private readonly IDeviceProxyService _deviceProxyService;

        /// <summary>
        /// The top of the stack is the page on screen; Insert, Remove and ClearHistory replace the
        /// whole instance instead of editing it.
        /// </summary>
        private Stack<PageMetadata> _stack;

        public int Count => _stack.Count;

        public NavigationStack(INavigation navigation, INavigationRegistry registry, IDeviceProxyService deviceProxyService) {
            _navigation = navigation;
            _registry = registry;
            _deviceProxyService = deviceProxyService;
            
            _stack = new Stack<PageMetadata>();
            InitStack();
        }

        public async Task<IList<PageMetadata>> PopWhileAsync(Func<PageMetadata, bool> predicate, bool animated = false) {
            // The mirror changes first, and the popped entries then drive RemovePagesAsync, which
            // treats the first element as the top page.
            var pagesToRemove = _stack.PopWhile(predicate);

            if (pagesToRemove.Count > 0) {
                await RemovePagesAsync(pagesToRemove, animated);
            }
            return pagesToRemove;
        }

        public async Task<PageMetadata> PopAsync(bool animated = false) {
            // An empty mirror throws here before the navigation is touched; otherwise the mirror
            // is popped before the real navigation.
            var top = _stack.Pop();

            if (top.IsModal) {
                await _navigation.PopModalAsync(animated);
            }
            else {
                await _navigation.PopAsync(animated);
            }
            return top;
        }

        public Task PushAsync(PageMetadata metadata, bool animated = false) {
            _stack.Push(metadata);

            if (metadata.IsModal) {
                return _navigation.PushModalAsync(metadata.Page, animated);
            }
            return _navigation.PushAsync(metadata.Page, animated);
        }

        public void Insert(PageMetadata metadata, PageMetadata pageBefore) {
            // If pageBefore is not in the mirror, the mirror is left as it was, but the real
            // navigation is still asked to insert.
            _stack = _stack.InsertBefore(metadata, pageBefore);
            _navigation.InsertPageBefore(metadata.Page, pageBefore.Page);
        }

        public bool Contains(PageMetadata metadata) => _stack.Contains(metadata);

        public PageMetadata PeekOrDefault() => _stack.Count > 0 ? _stack.Peek() : null;

        public PageMetadata PeekOrDefault(int index) => _stack.PeekOrDefault(index);

        public async Task Remove(PageMetadata metadata) {
            if (metadata.IsModal) {
                throw new Exception("Can't remove modal page");
            }
            // Where enumerates from the top, so Reverse is needed for the constructor to push from
            // the bottom and keep the order: for [A, B, C] with C on top, removing B yields C, A,
            // which is reversed to A, C, leaving C on top.
            _stack = new Stack<PageMetadata>(_stack.Where(m => m != metadata).Reverse());
            await RemovePage(metadata);
        }

        public async Task<IList<PageMetadata>> ClearHistory() {
            // With one page or none, nothing is removed and an empty list is returned.
            if (_stack.Count > 1) {
                var head = _stack.PeekOrDefault();

                if (head.IsModal) {
                    throw new Exception("Can't clear navigation stack from modal page");
                }
                var pagesToRemove = _stack.ToList().Slice(1);

                foreach (var page in pagesToRemove) {
                    await RemovePage(page);
                }
                // The mirror is rebuilt only after every other page has been removed from the real
                // navigation, holding just the kept page.
                _stack = new Stack<PageMetadata>();
                _stack.Push(head);
                return pagesToRemove;
            }
            return new List<PageMetadata>();
        }

        private void InitStack() {
            // Xamarin.Forms lists NavigationStack from bottom to top, so pushing in that order
            // leaves the last page on top. Modal pages are pushed afterwards so they sit above.
            // Unregistered pages use their type's full name as the key.
            foreach (var formPage in _navigation.NavigationStack) {
                var config = _registry.ResolveOrDefault(formPage.GetType());

                var key = config?.PageKey ?? formPage.GetType().ToString();
                _stack.Push(new PageMetadata(key, formPage, false, false));
            }

            foreach (var formPage in _navigation.ModalStack) {
                var config = _registry.ResolveOrDefault(formPage.GetType());

                var key = config?.PageKey ?? formPage.GetType().ToString();
                _stack.Push(new PageMetadata(key, formPage, true, false));
            }
        }

        /// <summary>
        /// Removes pages given top first. A single page is popped. When the top two pages are both
        /// modal, the top one is popped and the rest handled recursively. Otherwise every page
        /// below the top is removed without animation, and the top page is popped last, so only one
        /// transition is shown. For example, [C, B, A] with C on top: A is removed, then B, then C
        /// is popped.
        /// </summary>
        private async Task RemovePagesAsync(IList<PageMetadata> pages, bool animated) {
            if (!pages.Any()) {
                return;
            }
            if (pages.Count == 1) {
                await PopAsync(pages[0], animated);
                return;
            }
            if (pages[0].IsModal && pages[1].IsModal) {
                await PopAsync(pages[0], animated);
                await RemovePagesAsync(pages.Slice(1), animated);
                return;
            }
            var top = pages[0];

            // Counts down from the last element, so the pages farthest from the top are removed
            // first.
            for (var i = pages.Count; i > 1; i--) {
                await RemovePage(pages[i-1]);
            }
            await PopAsync(top, animated);
        }

        private async Task PopAsync(PageMetadata page, bool animated) {
            if (page.IsModal) {
                await _navigation.PopModalAsync(animated);
            }
            else {
                await _navigation.PopAsync(animated);
            }
        }

        private async Task RemovePage(PageMetadata page) {
            // On Android, a page on top of its own stack, ordinary or modal, is popped. On every
            // platform, an ordinary page on top of the navigation stack is popped when no modal is
            // open. Every other page goes through RemovePage.
            if (_deviceProxyService.RuntimePlatform == "Android" && (
                (!page.IsModal && _navigation.NavigationStack.LastOrDefault() == page.Page) ||
                (page.IsModal && _navigation.ModalStack.LastOrDefault() == page.Page)) ||
                (!page.IsModal && _navigation.NavigationStack.LastOrDefault() == page.Page && _navigation.ModalStack.Count == 0)
            ) {
                await PopAsync(page, animated: true);
            } else {
                _navigation.RemovePage(page.Page);
            }            
        }

        /// <summary>
        /// A copy taken with the top page first; later changes to the stack do not affect it.
        /// </summary>
        public IList<PageMetadata> ToList() => new List<PageMetadata>(_stack);

        #region IEnumerable Support

        public IEnumerator<PageMetadata> GetEnumerator() => _stack.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => _stack.GetEnumerator();

        #endregion 
    }
}
