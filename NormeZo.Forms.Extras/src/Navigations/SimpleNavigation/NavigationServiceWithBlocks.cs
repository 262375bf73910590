/*
 * Decorates an INavigationService with "no-history blocks": a caller begins a block on the current
 * page, navigates through some pages, then ends the block so those pages are later removed from
 * history. Ending a block only queues it. The removal is applied around the next navigation that
 * goes through this wrapper: after a forward navigation completes, or before a back navigation
 * starts. Events, modal navigation and explicit Remove calls pass straight to the inner service
 * and leave queued blocks waiting. Init is forwarded to the IFormsNavigationAware given at
 * construction, which the second constructor sets to the same NavigationService object.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.DeviceProxies;
using NormeZo.Forms.Extras.Navigations.Configurations;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations.SimpleNavigation
{
    public class NavigationServiceWithBlocks : INavigationServiceWithBlocks, IFormsNavigationAware
    {
        private readonly INavigationService _navService;
        /// <summary>
        /// Receives Init; with the first constructor this can be a different object from the
        /// service that performs navigation.
        /// </summary>
        private readonly IFormsNavigationAware _formsNavigation;
        /// <summary>
        /// Blocks that have begun but not ended, ended last-in-first-out, so EndNoHistoryBlock
        /// closes the newest open block, not the oldest.
        /// </summary>
        private readonly Stack<NavigationBlock> _startedBlocks = new Stack<NavigationBlock>();
        /// <summary>
        /// Ended blocks waiting to be applied, kept in the order they ended; ApplyBlockActions
        /// empties it.
        /// </summary>
        private readonly IList<NavigationBlock> _finishedBlocks = new List<NavigationBlock>(); 

        public NavigationServiceWithBlocks(INavigationService navService, IFormsNavigationAware formsNavigation) {
            _navService = navService;
            _formsNavigation = formsNavigation;
        }

        public NavigationServiceWithBlocks(NavigationService baseService) {
            _navService = baseService;
            _formsNavigation = baseService;
        }

        public PageMetadata Current => _navService.Current; 

        /// <summary>
        /// Subscriptions are stored on the inner service, so handlers also fire for navigations
        /// made on that service directly.
        /// </summary>
        public event Action<NavigationEventArgs> PageCreated
        {
            add => _navService.PageCreated += value;
            remove => _navService.PageCreated -= value;
        }

        public event Action<NavigationEventArgs> PageRemoved
        {
            add => _navService.PageRemoved += value;
            remove => _navService.PageRemoved -= value;
        }

        public event Action<NavigationChangeEventArgs> PageChanging
        {
            add => _navService.PageChanging += value;
            remove => _navService.PageChanging -= value;
        }

        public event Action<NavigationChangeEventArgs> PageChanged
        {
            add => _navService.PageChanged += value;
            remove => _navService.PageChanged -= value;
        }

        public bool CanGoBack() => _navService.CanGoBack();
        public Task ClearHistory() => _navService.ClearHistory();

        /// <summary>
        /// Back navigations apply the queued removals before the inner GoBack runs, so the target
        /// is looked up in the already-trimmed history.
        /// </summary>
        public Task GoBack(string toPageKey, bool animated = true) =>
            DoWithBlockActionsBefore(async () => await _navService.GoBack(toPageKey, animated));

        public Task GoBack<T>(bool animated = true) =>
            DoWithBlockActionsBefore(async () => await _navService.GoBack<T>(animated));

        public Task GoBack(Type pageType, bool animated = true) =>
            DoWithBlockActionsBefore(async () => await _navService.GoBack(pageType, animated));

        public Task GoBack(bool animated = true) =>
            DoWithBlockActionsBefore(async () => await _navService.GoBack(animated));

        public Task GoBack(int count, bool animated = true) =>
            DoWithBlockActionsBefore(async () => await _navService.GoBack(count, animated));

        public Task GoBackToRoot(bool animated = true) =>
            DoWithBlockActionsBefore(async () => await _navService.GoBackToRoot(animated));

        public Task GoBack(Func<Page, bool> predicate, bool animated = true) =>
            DoWithBlockActionsBefore(async () => await _navService.GoBack(predicate, animated));

        public Task GoBack(Func<Type, bool> predicate, bool animated = true) =>
            DoWithBlockActionsBefore(async () => await _navService.GoBack(predicate, animated));

        public Task GoBack(Func<string, bool> predicate, bool animated = true) =>
            DoWithBlockActionsBefore(async () => await _navService.GoBack(predicate, animated));

        /// <summary>
        /// Forward navigations run the inner navigation first and apply queued removals afterwards,
        /// so RemovePreviousPagesTo works from the newly shown page.
        /// </summary>
        public Task NavigateTo(string pageKey, bool animated = true, bool replaceCurrentPage = false, params object[] parameters) =>
            DoWithBlockActionsAfter(async () => await _navService.NavigateTo(pageKey, animated, replaceCurrentPage, parameters));

        public Task NavigateTo(Page page, bool animated = true, bool replaceCurrentPage = false) =>
            DoWithBlockActionsAfter(async () => await _navService.NavigateTo(page, animated, replaceCurrentPage));

        public Task NavigateTo<T>(bool animated = true, bool replaceCurrentPage = false, params object[] parameters) =>
            DoWithBlockActionsAfter(async () => await _navService.NavigateTo<T>(animated, replaceCurrentPage, parameters));

        public Task NavigateTo(Type pageType, bool animated = true, bool replaceCurrentPage = false, params object[] parameters) =>
            DoWithBlockActionsAfter(async () => await _navService.NavigateTo(pageType, animated, replaceCurrentPage, parameters));

        /// <summary>
        /// Modal navigation neither applies nor affects queued blocks.
        /// </summary>
        public Task NavigateToModal(string pageKey, bool animated = true, params object[] parameters) =>
            _navService.NavigateToModal(pageKey, animated, parameters);

        public Task NavigateToModal(Page page, bool animated = true) => _navService.NavigateToModal(page, animated);
        public Task NavigateToModal<T>(bool animated = true, params object[] parameters) =>
            _navService.NavigateToModal<T>(animated, parameters);

        public Task NavigateToModal(Type pageType, bool animated = true, params object[] parameters) =>
            _navService.NavigateToModal(pageType, animated, parameters);

        public Task Remove(int page) => _navService.Remove(page);

        public Task Remove(string pageKey) => _navService.Remove(pageKey);

        public Task Remove<T>() => _navService.Remove<T>();

        public Task Remove(Type pageType) => _navService.Remove(pageType);

        public Task Remove(int fromPage, int count) => _navService.Remove(fromPage, count);

        public Task Remove(string fromPage, string toPage) => _navService.Remove(fromPage, toPage);

        public Task Remove(Type fromPage, Type toPage) => _navService.Remove(fromPage, toPage);

        public Task Remove<T, U>() => _navService.Remove<T, U>();

        public Task RemovePreviousPagesTo(string toPage, bool includedPage = true) =>
            _navService.RemovePreviousPagesTo(toPage, includedPage);

        public Task RemovePreviousPagesTo(Type toPage, bool includedPage = true) =>
            _navService.RemovePreviousPagesTo(toPage, includedPage);

        /// <summary>
        /// The block records the page that is current at this moment, and whether that page is to
        /// be removed along with the pages after it.
        /// </summary>
        public void BeginNoHistoryBlock(bool includeCurrentPage = true) {
            _startedBlocks.Push(new NavigationBlock(_navService.Current, includeCurrentPage));
        }

        /// <summary>
        /// Ending with no open block does nothing; otherwise the most recently begun block is the
        /// one queued.
        /// </summary>
        public void EndNoHistoryBlock() {
            if (_startedBlocks.Count == 0) {
                return;
            }
            var startBlock = _startedBlocks.Pop();
            _finishedBlocks.Add(startBlock);
        }

        /// <summary>
        /// Discards open and queued blocks without removing any pages.
        /// </summary>
        public void ResetBlocks() {
            _startedBlocks.Clear();
            _finishedBlocks.Clear();
        }

        private async Task DoWithBlockActionsBefore(Func<Task> func) {
            await ApplyBlockActions();
            await func.Invoke();
        }

        private async Task DoWithBlockActionsAfter(Func<Task> func) {
            await func.Invoke();
            await ApplyBlockActions();
        }

        /// <summary>
        /// Blocks are applied one after another in the order they ended. For example, nested blocks
        /// begun at A and then B, and ended twice, remove back to B first and then to A. If a
        /// removal throws, the list is not cleared, so the same blocks run again on the next
        /// navigation.
        /// </summary>
        private async Task ApplyBlockActions() {
            if (_finishedBlocks.Count == 0) {
                return;
            }
            foreach (var block in _finishedBlocks) {
                await _navService.RemovePreviousPagesTo(block.StartPage.PageKey, block.IsStartPageIncluded);
            }
            _finishedBlocks.Clear();
        }

        public void Init(INavigation navigation) {
            _formsNavigation.Init(navigation);
        }
    }

    /// <summary>
    /// Immutable record of where a block began and whether that starting page is removed too.
    /// </summary>
    internal class NavigationBlock {

        public PageMetadata StartPage { get; private set; }
        public bool IsStartPageIncluded { get; private set; }

        public NavigationBlock(PageMetadata startPage, bool isStartPageIncluded) {
            StartPage = startPage;
            IsStartPageIncluded = isStartPageIncluded;
        }
    }
}
