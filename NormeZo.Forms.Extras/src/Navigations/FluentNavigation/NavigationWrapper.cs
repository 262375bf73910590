/*
 * Wraps a Xamarin.Forms INavigation, forwarding the standard calls unchanged and adding helpers
 * that treat the modal stack as sitting on top of the navigation stack. Index 0 means the visible
 * page, and PeekOrDefault, ToList and FirstOrDefault follow that top-first order. PopWhileAsync
 * chooses between popping modals, removing navigation pages under the modals, or popping
 * navigation pages, and returns the removed pages top-first.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.DeviceProxies;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations.FluentNavigation
{
    public class NavigationWrapper : INavigation
    {
        readonly INavigation _navigation;

        public NavigationWrapper(INavigation navigation)
        {
            _navigation = navigation;
        }


        public int Count => _navigation.ModalStack.Count + _navigation.NavigationStack.Count;
        /// <summary>
        /// Head is the top modal page when one exists, otherwise the top navigation page; Root
        /// prefers the bottom of the navigation stack and falls back to the bottom modal page only
        /// when the navigation stack is empty.
        /// </summary>
        public Page Head => _navigation.ModalStack.Count > 0 ? _navigation.ModalStack.LastOrDefault() : _navigation.NavigationStack.LastOrDefault();
        public Page Root => _navigation.NavigationStack.FirstOrDefault() ?? _navigation.ModalStack.FirstOrDefault();

        public IReadOnlyList<Page> NavigationStack => _navigation.NavigationStack;
        public IReadOnlyList<Page> ModalStack => _navigation.ModalStack;

        public Task<Page> PopAsync(bool animated) => _navigation.PopAsync(animated);
        public Task<Page> PopAsync() => _navigation.PopAsync();

        public Task<Page> PopModalAsync(bool animated) => _navigation.PopModalAsync(animated);
        public Task<Page> PopModalAsync() => _navigation.PopModalAsync();

        public Task PushAsync(Page page, bool animated) => _navigation.PushAsync(page, animated);
        public Task PushAsync(Page page) => _navigation.PushAsync(page);

        public Task PushModalAsync(Page page, bool animated) => _navigation.PushModalAsync(page, animated);
        public Task PushModalAsync(Page page) => _navigation.PushModalAsync(page);

        public void RemovePage(Page page) => _navigation.RemovePage(page);
        public void InsertPageBefore(Page page, Page before) => _navigation.InsertPageBefore(page, before);

        public async Task PopToRootAsync() { await _navigation.PopToRootAsync(); }
        public async Task PopToRootAsync(bool animated) { await _navigation.PopToRootAsync(animated); }


        /// <summary>
        /// Counts down from the visible page across both stacks. With modals [M1, M2] and
        /// navigation [A, B, C], index 0 gives M2, 1 gives M1, 2 gives C (newIndex 0), 4 gives A,
        /// and 5 or more gives null.
        /// </summary>
        public Page PeekOrDefault(int index = 0)
        {
            if (index >= Count)
            {
                return null;
            }

            if (index < ModalStack.Count)
            {
                return ModalStack.Reverse().ElementAt(index);
            }
            else
            {
                int newIndex = index - ModalStack.Count;
                return NavigationStack.Reverse().ElementAt(newIndex);
            }
        }

        public bool Contains(Page p)
        {
            return ModalStack.Contains(p) || NavigationStack.Contains(p);
        }

        /// <summary>
        /// Searches each stack from its top, modal stack first, so the match nearest the visible
        /// page wins.
        /// </summary>
        public Page FirstOrDefault(System.Func<Page, bool> predicate)
        {
            return ModalStack.LastOrDefault(predicate) ?? NavigationStack.LastOrDefault(predicate);
        }

        /// <summary>
        /// Navigation pages are added before modal ones and the list is then reversed, giving
        /// top-first order: navigation [A, B] with modal [M] yields [M, B, A].
        /// </summary>
        public List<Page> ToList()
        {
            var pages = new List<Page>();
            pages.AddRange(NavigationStack);
            pages.AddRange(ModalStack);
            pages.Reverse();
            return pages;
        }

        public async Task<List<Page>> PopWhileAsync(System.Func<Page, bool> predicate, bool animated = false)
        {
            // True when at least one modal page fails the predicate; with no modal pages All
            // returns true, so this is false.
            var allModalPagesMatch = !ModalStack.All(p => predicate(p));
            // Some modal page does not match: only modal pages are popped, from the top while they
            // match, and the navigation stack is left alone.
            if (ModalStack.Count > 0 && allModalPagesMatch)
            {
                return await PopModalAsyncWhile(predicate, animated);
            }

            var removedPages = new List<Page>();
            // Every modal page matches: matching navigation pages beneath them are removed first,
            // while still covered, then all modals are popped; the result lists the modal pages
            // before the navigation pages.
            if (ModalStack.Count > 0)
            {
                var removedNavigationPages = await RemoveNavigationPageWhile(predicate);
                removedPages.AddRange(await PopAllModalAsync(animated));
                removedPages.AddRange(removedNavigationPages);
            }
            else
            {
                var removedNavigationPages = await PopNavigationPageWhile(predicate, animated);
                removedPages.AddRange(removedNavigationPages);
            }

            return removedPages;
        }

        public Task PushAsync(Page p, bool isModal, bool animated)
        {
            if(isModal)
                return PushModalAsync(p, animated);

            return PushAsync(p, animated);
        }

        /// <summary>
        /// removes every page below the current one from the navigation stack
        /// </summary>
        public List<Page> ClearHistory()
        {
            var removedPages = new List<Page>();
            // Copied because RemovePage changes the live stack during the loop; starting at 1
            // keeps the reversed list's first entry, the top page.
            var stack = new List<Page>(_navigation.NavigationStack);
            stack.Reverse();

            for (int i = 1; i < stack.Count; i++)
            {
                var p = stack[i];
                _navigation.RemovePage(p);
                removedPages.Add(p);
            }

            return removedPages;
        }

        /// <summary>
        /// Removes the pages just below the top silently while they match, stopping at the first
        /// that fails, then pops the top with the requested animation so only one transition plays.
        /// With [A, B, C, D] and a predicate matching B, C and D, C and B are removed, D is popped,
        /// the result is [D, C, B] and A remains.
        /// </summary>
        async Task<List<Page>> PopNavigationPageWhile(System.Func<Page, bool> predicate, bool animated)
        {
            var removedPages = new List<Page>();

            if (NavigationStack.Count == 0)
            {
                return removedPages;
            }

            var stack = new List<Page>(_navigation.NavigationStack);
            stack.Reverse();

            if (!predicate(stack.First()))
            {
                return removedPages;
            }

            var removedFromStack = new List<Page>();
            for (int i = 1; i < stack.Count; i++)
            {
                var p = stack[i];
                if (!predicate(p))
                {
                    break;
                }

                _navigation.RemovePage(p);
                removedFromStack.Add(p);
            }

            removedPages.Add(await _navigation.PopAsync(animated));
            removedPages.AddRange(removedFromStack);
            return removedPages;
        }

        /// <summary>
        /// Same selection as PopNavigationPageWhile, but the top page leaves without animation:
        /// popped without animation on Android, removed through RemovePage on other platforms.
        /// Called only while modal pages cover the navigation stack.
        /// </summary>
        async Task<List<Page>> RemoveNavigationPageWhile(System.Func<Page, bool> predicate)
        {
            var removedPages = new List<Page>();

            if (NavigationStack.Count == 0)
            {
                return removedPages;
            }

            var stack = new List<Page>(_navigation.NavigationStack);
            stack.Reverse();

            if (!predicate(stack.First()))
            {
                return removedPages;
            }

            var removedFromStack = new List<Page>();

            for (int i = 1; i < stack.Count; i++)
            {
                var p = stack[i];
                if (!predicate(p))
                {
                    break;
                }

                _navigation.RemovePage(p);
                removedFromStack.Add(p);
            }

            var head = stack.First();
            if (DeviceProxy.Current.RuntimePlatform == "Android")
            {
                await _navigation.PopAsync(false);
            }
            else
            {
                _navigation.RemovePage(head);
            }

            removedPages.Add(head);
            removedPages.AddRange(removedFromStack);
            return removedPages;
        }

        async Task<List<Page>> PopModalAsyncWhile(System.Func<Page, bool> predicate, bool animated = false)
        {
            var removedPages = new List<Page>();
            while (ModalStack.Count > 0 && predicate(ModalStack.Last()))
            {
                var removed = await _navigation.PopModalAsync(animated);
                removedPages.Add(removed);
            }
            return removedPages;
        }

        async Task<List<Page>> PopAllModalAsync(bool animated = false)
        {
            var removedPages = new List<Page>();
            while (ModalStack.Count > 0)
            {
                var removed = await _navigation.PopModalAsync(animated);
                removedPages.Add(removed);
            }
            return removedPages;
        }

        /// <summary>
        /// Matches the exact runtime type, so subclasses are not found, and returns the topmost
        /// such page of the navigation stack only.
        /// </summary>
        public Page FindPageOfType(System.Type pageType)
        {
            return NavigationStack.LastOrDefault(p => p.GetType() == pageType);
        }
    }
}
