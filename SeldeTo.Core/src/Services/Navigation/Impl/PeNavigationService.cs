/*
 * Keeps a table of string keys mapped to page types, builds pages from those keys by reflection,
 * and drives a Xamarin.Forms INavigation's navigation and modal stacks through push, pop, remove
 * and reset operations. InitializeWithForms must run before any stack operation, because nearly
 * every member reads Navigation directly. Configure and RegisterPage fill the key table, and
 * TransformKeyToPage reads it first in each key-based navigate method. Pages that are pushed or
 * uncovered get one-shot Appearing/Disappearing handlers that raise OnPageEnter/OnPageExit. Pages
 * taken off a stack are disposed when they implement IDisposable.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Component.Navigation.Page;
using Serilog;
using NormeZo.Commons;
using Xamarin.Forms;
using Stopwatch = System.Diagnostics.Stopwatch;

namespace SeldeTo.Core.Services.Navigation.Impl
{
    public class PeNavigationService : IPeNavigationService, IPeNavigationRegistry
    {
        private readonly IModalActionsManager _modalActionManager;

        private ILogger Logger = Log.ForContext<PeNavigationService>();

        /// <summary>
        /// The events start as no-op lambdas, so they can be raised without a null check even when
        /// nobody has subscribed.
        /// </summary>
        public event Action<Page> OnPageEnter = c => { };

        public event Action<Page> OnPageExit = c => { };

        /// <summary>
        /// Arguments are the outgoing page, the incoming page, and a flag that is false only for
        /// the plain push in NavigateTo(Page).
        /// </summary>
        public event Action<Page, Page, bool> OnBeforePageSwitch = (c, e, f) => { };

        public event Action OnNavigationLoaded = () => { };

        /// <summary>
        /// One type per key, but a type may sit under several keys; GetPageKey then returns
        /// whichever of them enumerates first.
        /// </summary>
        protected readonly Dictionary<string, Type> _pagesByKey = new Dictionary<string, Type>();
        /// <summary>
        /// A true entry means NavigateTo removes and disposes that page from under the next page
        /// pushed over it.
        /// </summary>
        protected readonly Dictionary<string, bool> _pagesWithNoHistory = new Dictionary<string, bool>();
        private string _loadingText;

        public bool IsInitialized { get; private set; }

        /// <summary>
        /// When called again, pages on the old stacks are disposed but not removed before
        /// Navigation is swapped. OnNavigationLoaded is raised last, so handlers already see the
        /// new Navigation.
        /// </summary>
        public void InitializeWithForms(INavigation navigation, string loadingText)
        {
            _loadingText = loadingText;
            if (null != Navigation)
            {
                DisposeAllPages();
            }
            Navigation = navigation;

            IsInitialized = true;
            OnNavigationLoaded();
        }

        /// <summary>
        /// Replaces the default no-op handlers with debug logging; subscribers added later with +=
        /// run alongside it.
        /// </summary>
        public PeNavigationService(IModalActionsManager modalActionManager)
        {
            _modalActionManager = modalActionManager;

            OnPageEnter = page => { Logger.Debug("OnPageEnter : {0}", GetPageKey(page)); };
            OnPageExit = page => { Logger.Debug("OnPageExit : {0}", GetPageKey(page)); };
        }

        public INavigation Navigation { get; set; }

        public string CurrentPageKey => GetPageKey(CurrentPage);

        /// <summary>
        /// A reverse lookup by exact runtime type, so a subclass of a registered type yields null.
        /// </summary>
        public string GetPageKey(Page page)
        {
            lock (_pagesByKey)
            {
                // A null page, for example from an empty navigation stack, has no key.
                if (page == null)
                    return null;
                var pageType = page.GetType();
                return _pagesByKey.ContainsValue(pageType) ? _pagesByKey.First(p => p.Value == pageType).Key : null;
            }
        }

        /// <summary>
        /// Throws ArgumentException for an unknown key and InvalidOperationException when no
        /// constructor fits. Calling without extra arguments passes an empty array, not null, so
        /// the else branch runs and accepts any constructor whose parameters all have defaults.
        /// </summary>
        public Page TransformKeyToPage(string pageKey, params object[] parameters)
        {
            if (_pagesByKey.ContainsKey(pageKey))
            {
                var type = _pagesByKey[pageKey];
                ConstructorInfo constructor = null;

                if (parameters == null)
                {
                    // DeclaredConstructors also lists non-public constructors; the static
                    // constructor is filtered out.
                    constructor =
                        type.GetTypeInfo()
                            .DeclaredConstructors.FirstOrDefault(c => !c.IsStatic && !c.GetParameters().Any());
                }
                else
                {
                    // Takes the first constructor yielded that ParametersAreValid accepts, using
                    // the same greedy left-to-right matching that GetConstructorParameters
                    // repeats.
                    constructor =
                        type.GetTypeInfo()
                            .DeclaredConstructors.FirstOrDefault(c =>
                            {
                                var ctorParams = c.GetParameters();
                                return !c.IsStatic && ParametersAreValid(ctorParams, parameters);
                            });
                }

                if (constructor == null)
                    throw new InvalidOperationException("No suitable constructor found for page " + pageKey);

                // Invoke needs exactly one value per constructor parameter, so skipped optional
                // parameters must be filled with their defaults here.
                parameters = GetConstructorParameters(constructor, parameters);


                var watch = new Stopwatch();
                watch.Start();
                // If the registered type does not derive from Page, the instance is still
                // constructed but the result is null.
                var param = constructor.Invoke(parameters) as Page;
                var timer = watch.ElapsedMilliseconds;
                watch.Stop();
                Logger.Debug("Page construction duration {0} : {1}ms", pageKey, timer);
                return param;
            }

            throw new ArgumentException(
                string.Format("No such page: {0}. Did you forget to call NavigationService.Configure?", pageKey),
                "pageKey");
        }

        /// <summary>
        /// Walks the constructor's parameters, taking the head of the remaining arguments when it
        /// is null or assignable, and otherwise the parameter's default. For example, with (string
        /// title, int count = 5, object tag = null) and arguments ["x", someFoo]: "x" fills title,
        /// someFoo does not fit int so count gets 5, and someFoo then fills tag, giving ["x", 5,
        /// someFoo].
        /// </summary>
        private object[] GetConstructorParameters(ConstructorInfo constructor, object[] parameters)
        {
            var methodParameters = constructor.GetParameters();
            var convertedParameters = new List<object>();
            if (parameters != null)
                convertedParameters = parameters.ToList();
            var paramList = new object[methodParameters.Length];
            for (var i = 0; i < methodParameters.Length; i++)
            {
                // Tells an explicit null argument that matched apart from no match at all, since
                // both leave paramList[i] null.
                var loop = false;
                if (convertedParameters.Count > 0)
                {
                    var argument = convertedParameters.First();
                    if (argument == null || methodParameters[i].ParameterType.GetTypeInfo().IsAssignableFrom(argument.GetType().GetTypeInfo()))
                    {
                        loop = true;
                        paramList[i] = argument;
                    }
                }
                if (paramList[i] == null && !loop)
                {
                    // ParametersAreValid has already rejected constructors with an unmatched
                    // required parameter, so this branch only reaches parameters that declare a
                    // default.
                    paramList[i] = methodParameters[i].DefaultValue;
                }
                else
                {
                    // Reached only on a match; the matched argument is the list's head, so Remove
                    // drops that first element.
                    convertedParameters.Remove(paramList[i]);
                }
            }

            return paramList;
        }

        /// <summary>
        /// Each constructor parameter consumes the next argument if it is null or assignable;
        /// otherwise it must have a default. The constructor fits only if every argument was
        /// consumed. For example, with (int a, string b = null): [3] fits (a takes 3, b defaults, j
        /// ends at 1), while ["s"] fails at a.
        /// </summary>
        private bool ParametersAreValid(ParameterInfo[] methodParameters, object[] parameters)
        {
            var j = 0;
            for (var i = 0; i < methodParameters.Length; i++)
            {
                // && binds tighter than ||, so both alternatives carry their own bounds check on
                // j.
                if (j < parameters.Length && parameters[j] == null ||
                    (j < parameters.Length && methodParameters[i].ParameterType
                                               .GetTypeInfo()
                                               .IsAssignableFrom(parameters[j].GetType().GetTypeInfo())))
                {
                    j += 1;
                    continue;
                }

                if (!methodParameters[i].HasDefaultValue)
                    return false;
            }

            return j == parameters.Length;
        }

        public void Configure(string pageKey, Type pageType)
        {
            Configure(new NavigationPageConfiguration(pageKey, pageType, false));
        }

        /// <summary>
        /// A null config throws InvalidOperationException. Configuring a key again overwrites both
        /// its type and its no-history flag.
        /// </summary>
        public virtual void Configure(NavigationPageConfiguration config)
        {
            if (config == null)
                throw new InvalidOperationException("Config must be initialized");

            SavePageKey(config.PageKey, config.PageType);
            ConfigureNoHistory(config.PageKey, config.NoHistory);
        }

        /// <summary>
        /// Insert or overwrite, so the last registration for a key wins.
        /// </summary>
        private void SavePageKey(string pageKey, Type pageType)
        {
            if (_pagesByKey.ContainsKey(pageKey))
            {
                _pagesByKey[pageKey] = pageType;
            }
            else
            {
                _pagesByKey.Add(pageKey, pageType);
            }
        }

        protected virtual void ConfigureNoHistory(string pageKey, bool noHistory)
        {
            if (_pagesWithNoHistory.ContainsKey(pageKey))
            {
                _pagesWithNoHistory[pageKey] = noHistory;
            }
            else
            {
                _pagesWithNoHistory.Add(pageKey, noHistory);
            }
        }

        /// <summary>
        /// Reads only the navigation stack; an open modal does not change this value.
        /// </summary>
        public Page CurrentPage
        {
            get
            {
                var navigationStack = Navigation.NavigationStack;
                return (navigationStack != null && navigationStack.Count > 0)
                           ? navigationStack.Last()
                           : null;
            }
        }

        /// <summary>
        /// The page that becomes visible after the next pop. With modals open, that is the current
        /// page when only one modal is open, else the modal under the top one (ModalStack [M1, M2,
        /// M3] gives M2). Without modals it is the second page from the top, or null with one page
        /// or none.
        /// </summary>
        public Page PageAfterPop
        {
            get
            {
                var navigationStack = Navigation.NavigationStack;
                if (Navigation.ModalStack != null && Navigation.ModalStack.Count > 0)
                {
                    return
                        Navigation.ModalStack.Count == 1
                            ? CurrentPage
                            : Navigation.ModalStack[Navigation.ModalStack.Count - 2];
                }
                return
                    (navigationStack != null && navigationStack.Count > 1)
                        ? navigationStack[navigationStack.Count - 2]
                        : null;
            }
        }

        public Page CurrentModal
        {
            get
            {
                return
                    (Navigation.ModalStack != null && Navigation.ModalStack.Count > 0) ? Navigation.ModalStack.Last() : null;
            }
        }

        /// <summary>
        /// True with zero or one page; modals are ignored.
        /// </summary>
        public bool IsHomePage => Navigation.NavigationStack.Count <= 1;

        /// <summary>
        /// Does nothing without a modal. The modal is captured before the pop so it can still be
        /// disposed afterwards, and the switch event is raised while the stacks still show the old
        /// state.
        /// </summary>
        public virtual async Task GoBackModal()
        {
            Logger.Debug("GoBackModal");
            if (Navigation.ModalStack != null && Navigation.ModalStack.Count > 0)
            {
                var backModal = CurrentModal;
                Logger.Debug("Go back modal");
                OnBeforePageSwitch(CurrentModal, PageAfterPop, true);
                await Navigation.PopModalAsync(true);
                DisposePage(backModal);
            }
        }

        /// <summary>
        /// The push is skipped when the top modal has the same runtime type as the new page; the
        /// switch event then names the top modal, or the current page when no modal is open, as
        /// outgoing.
        /// </summary>
        public virtual async Task NavigateToModal(string pageKey, bool animated = true, params object[] parameters)
        {
            Logger.Debug("NavigateToModal : PageKey={0}, Animated={1}", pageKey, animated);
            var page = TransformKeyToPage(pageKey, parameters);
            AddPageHandlers(page);

            var currentModal = CurrentModal;

            if (page != null && ReferenceEquals(page.GetType(), currentModal?.GetType()) == false)
            {
                OnBeforePageSwitch(currentModal ?? CurrentPage, page, true);
                await Navigation.PushModalAsync(page, animated);
            }
        }

        /// <summary>
        /// With a registered pageKey, pages below the top are removed until the one directly under
        /// it has that key, then the top is popped. For example, [Home, A, B, C] with "A": B is
        /// removed giving [Home, A, C], the loop stops, and the pop leaves [Home, A]. A key not on
        /// the stack trims down to two pages, so the pop lands on the root.
        /// </summary>
        public virtual async Task GoBack(bool animated = true, string pageKey = null)
        {
            Logger.Debug("GoBack : Animated={0}, PakeKey={1}", animated, pageKey);
            if (!string.IsNullOrEmpty(pageKey) && _pagesByKey.ContainsKey(pageKey))
            {
                do
                {
                    if (!IsEqualsPageKeyAndPageBeforeLastPage(pageKey))
                    {
                        RemovePreviousPage();
                    }
                } while (Navigation.NavigationStack.Count > 2 && !IsEqualsPageKeyAndPageBeforeLastPage(pageKey));
            }

            var navigationStack = Navigation.NavigationStack;
            if (navigationStack != null && navigationStack.Count > 0)
            {
                var currentPage = CurrentPage;
                OnBeforePageSwitch(CurrentPage, PageAfterPop, true);
                // Handlers go on the page being uncovered so its Appearing raises OnPageEnter.
                AddPageHandlers(PageAfterPop);
                await Navigation.PopAsync(animated);
                // A popped page whose parent is a PeMultiPage is left undisposed.
                if (!(currentPage.Parent is PeMultiPage))
                {
                    DisposePage(currentPage);
                }
            }
        }

        /// <summary>
        /// Indexes the second page from the top, so the stack must hold at least two pages.
        /// </summary>
        private bool IsEqualsPageKeyAndPageBeforeLastPage(string pageKey)
        {
            var navigationStack = Navigation.NavigationStack;
            return
                pageKey.Equals(GetPageKey(navigationStack[navigationStack.Count - 2]));
        }

        /// <summary>
        /// The logged duration covers construction and the push together, measured on the NormeZo
        /// clock.
        /// </summary>
        public async Task NavigateTo(string pageKey, bool animated = true, params object[] parameters)
        {
            var start = NormeZo.Time.NodaTime.CurrentClock.UtcNow;
            var page = TransformKeyToPage(pageKey, parameters);
            await NavigateTo(page, animated);
            Logger.Debug("Construction Time of {0} = {1}", page, NormeZo.Time.NodaTime.CurrentClock.UtcNow.Subtract(start));
        }

        /// <summary>
        /// A null page does nothing, and so does a page of the same runtime type as the current
        /// page, so the same page type is never stacked twice in a row.
        /// </summary>
        public async Task NavigateTo(Page page, bool animated)
        {
            Logger.Debug("NavigateTo : PageKey={0}, Animated={1}", GetPageKey(page), animated);
            if (null != page)
            {
                AddPageHandlers(page);
            }

            var currentPage = CurrentPage;
            if (page != null && !ReferenceEquals(page.GetType(), currentPage?.GetType()))
            {
                // Read before the push; afterwards CurrentPageKey would give the new page's key.
                var lastPageKey = CurrentPageKey;
                OnBeforePageSwitch(currentPage, page, false);
                await Navigation.PushAsync(page, animated);

                // When the outgoing page is configured with no history, it is removed from under
                // the new page after the push, so going back skips it. An unregistered outgoing
                // page has a null key and is kept.
                if (lastPageKey != null && _pagesWithNoHistory.ContainsKey(lastPageKey) && _pagesWithNoHistory[lastPageKey])
                {
                    Navigation.RemovePage(currentPage);
                    DisposePage(currentPage);
                }
            }
        }

        /// <summary>
        /// Construction and push run inside the modal action manager's action with an empty text.
        /// The inner push always animates, whatever animated says.
        /// </summary>
        public async Task NavigateWithSpinnerTo(string pageKey, bool animated = true, params object[] parameters)
        {
            Logger.Debug("NavigateWithSpinnerTo : PageKey={0}, Animated={1}", pageKey, animated);
            _modalActionManager.ExecuteModalAction(async () =>
            {
                var page = TransformKeyToPage(pageKey, parameters);
                if (null != page)
                {
                    await NavigateTo(page, true);
                }
            }, string.Empty);
        }


        public async Task NavigateToRootWithNewRootAndNewStack(string pageKey, bool animated = true, params object[] parameters)
        {
            Logger.Debug("NavigateToRootWithNewRootAndNewStack : PageKey={0}, Animated={1}", pageKey, animated);
            var page = TransformKeyToPage(pageKey, parameters);
            await NavigateToRootWithNewRootAndNewStack(page, animated);
        }

        /// <summary>
        /// Snapshots the stack, pushes the new page, then removes and disposes every snapshot page
        /// still present that is not current. For example, [Home, A] plus B gives [Home, A, B],
        /// then [B]. If the push was skipped because of the same-type guard, the current page A is
        /// kept and only Home goes.
        /// </summary>
        public async Task NavigateToRootWithNewRootAndNewStack(Page page, bool animated = true)
        {
            Logger.Debug("NavigateToRootWithNewRootAndNewStack : Page={0}, Animated={1}", page, animated);
            if (page != null)
            {
                var pagesForRemove = new List<Page>();
                foreach (var navigationStackPage in Navigation.NavigationStack)
                {
                    pagesForRemove.Add(navigationStackPage);
                }

                await NavigateTo(page, true);
                foreach (var removePage in pagesForRemove)
                {
                    // The Contains check skips pages that the no-history step in NavigateTo
                    // already removed and disposed.
                    if (ReferenceEquals(removePage, CurrentPage) || !Navigation.NavigationStack.Contains(removePage))
                        continue;
                    Navigation.RemovePage(removePage);
                    DisposePage(removePage);
                }
            }
        }

        /// <summary>
        /// i only counts the pops; each pass works on CurrentModal, the modal that is on top at
        /// that moment.
        /// </summary>
        public async Task GoToHomePageAndResetNavigation(bool animated = true)
        {
            Logger.Debug("GoToHomePageAndResetNavigation : Animated={0}", animated);
            if (Navigation.ModalStack != null && Navigation.ModalStack.Count > 0)
            {
                // Pops every modal, including the bottom one (i >= 0), before the navigation
                // stack is reset.
                for (var i = Navigation.ModalStack.Count - 1; i >= 0; i--)
                {
                    var backModal = CurrentModal;
                    OnBeforePageSwitch(CurrentModal, PageAfterPop, true);
                    AddPageHandlers(PageAfterPop);
                    await Navigation.PopModalAsync(animated);
                    DisposePage(backModal);
                }
            }
            await GoToHomePageAndResetNavigationStack(animated);
        }

        /// <summary>
        /// Removes everything strictly between root and top without animation, descending so lower
        /// indices stay valid, then pops the top. For example, [Home, A, B, C]: B and A are
        /// removed, giving [Home, C], and the pop leaves [Home].
        /// </summary>
        private async Task GoToHomePageAndResetNavigationStack(bool animated = true)
        {
            Logger.Debug("GoToHomePageAndResetNavigationStack : Animated={0}", animated);
            var navigationStack = Navigation.NavigationStack;
            if (navigationStack != null && navigationStack.Count > 1)
            {
                var currentPage = CurrentPage;
                for (int i = Navigation.NavigationStack.Count - 2; i > 0; i--)
                {
                    Page backPage = navigationStack[i];
                    Navigation.RemovePage(backPage);
                    DisposePage(backPage);
                }
                OnBeforePageSwitch(CurrentPage, PageAfterPop, true);
                AddPageHandlers(PageAfterPop);
                await Navigation.PopAsync(animated);
                DisposePage(currentPage);
            }
        }

        /// <summary>
        /// A no-op with two pages or fewer, so the root is never removed.
        /// </summary>
        public void RemovePreviousPage()
        {
            Logger.Debug("RemovePreviousPage");
            RemovePageWithIndexFromTop(1);
        }

        public void RemovePreviousPagesTo(string pageKeyToStopRemove)
        {
            Logger.Debug("RemovePreviousPages");
            // With two pages, RemovePageWithIndexFromTop does nothing, so the loop stops once
            // only two pages remain.
            while (Navigation.NavigationStack.Count > 2 &&
                   GetPageKey(Navigation.NavigationStack[Navigation.NavigationStack.Count - 2]) != pageKeyToStopRemove)
            {
                RemovePageWithIndexFromTop(1);
            }
        }

        /// <summary>
        /// Index 0 is the top. Count must exceed 1 + index, so the target is never the root. For
        /// example, with four pages and index 1, the page at index 2 is removed.
        /// </summary>
        private void RemovePageWithIndexFromTop(int indexFromStackTop)
        {
            var navigationStack = Navigation.NavigationStack;
            if (navigationStack.Count > 1 + indexFromStackTop)
            {
                var removePageIndex = navigationStack.Count - (1 + indexFromStackTop);
                var pageToRemove = navigationStack[removePageIndex];
                Navigation.RemovePage(pageToRemove);
                DisposePage(pageToRemove);
            }
        }

        /// <summary>
        /// With more than two pages, the new page is inserted under the current one, GoBack pops to
        /// it, and the old previous page is dropped. For example, [Home, A, B] with X gives [Home,
        /// A, X, B], then [Home, A, X], then [Home, X]. Otherwise this is only a plain GoBack and
        /// no page is built.
        /// </summary>
        public async Task GoBackAndReplacePreviousPage(string pageKey)
        {
            var navigationStack = Navigation.NavigationStack;
            var hasPreviousPage = navigationStack.Count > 2;
            if (hasPreviousPage)
            {
                var previousPage = navigationStack[navigationStack.Count - 2];
                var pageToAdd = TransformKeyToPage(pageKey);
                var currentPage = CurrentPage;
                Navigation.InsertPageBefore(pageToAdd, currentPage);
                await GoBack();
                Navigation.RemovePage(previousPage);
                DisposePage(previousPage);
                return;
            }
            await GoBack();
        }

        /// <summary>
        /// Keeps the root and the top page and removes everything between them; with two pages or
        /// fewer nothing changes.
        /// </summary>
        public void ResetNavigation()
        {
            Logger.Debug("ResetNavigation");
            var navigationStack = Navigation.NavigationStack;
            if (navigationStack != null && navigationStack.Count > 2)
            {
                for (var i = navigationStack.Count - 2; i > 0; i--)
                {
                    Page page = navigationStack[i];
                    Navigation.RemovePage(page);
                    DisposePage(page);
                }
            }
        }

        /// <summary>
        /// A reference comparison with the top modal only, so a modal lower in the stack gives
        /// false.
        /// </summary>
        public bool IsPageModal(Page page)
        {
            return CurrentModal == page;
        }

        /// <summary>
        /// Disposes top-down but removes nothing from either stack.
        /// </summary>
        private void DisposeAllPages()
        {
            if (null != Navigation.ModalStack && Navigation.ModalStack.Count > 0)
            {
                for (int i = Navigation.ModalStack.Count - 1; i >= 0; i--)
                {
                    DisposePage(Navigation.ModalStack[i]);
                }
            }

            var navigationStack = Navigation.NavigationStack;
            if (null != navigationStack && navigationStack.Count > 0)
            {
                for (int i = navigationStack.Count - 1; i >= 0; i--)
                {
                    DisposePage(navigationStack[i]);
                }
            }
        }

        /// <summary>
        /// The page must be non-null.
        /// </summary>
        private void AddPageHandlers(Page page)
        {
            page.Appearing += HandlePageAppearing;
            page.Disappearing += HandlePageDisappearing;
        }

        private void DisposePage(Page page)
        {
            if (page != null)
            {
                var disposable = page as IDisposable;
                disposable?.Dispose();
            }
        }

        /// <summary>
        /// The handler unsubscribes itself, so OnPageEnter fires once per AddPageHandlers call; a
        /// page fires again only after handlers are attached anew, as GoBack does for the page it
        /// uncovers.
        /// </summary>
        private void HandlePageAppearing(object sender, EventArgs e)
        {
            var page = sender as Page;
            if (page != null)
            {
                page.Appearing -= HandlePageAppearing;
                OnPageEnter(page);
            }
        }

        private void HandlePageDisappearing(object sender, EventArgs e)
        {
            var page = sender as Page;
            if (page != null)
            {
                page.Disappearing -= HandlePageDisappearing;
                OnPageExit(page);
            }
        }

        #region IPeNavigationRegistry

        /// <summary>
        /// Sets only the type mapping; a no-history flag configured earlier for the key stays as it
        /// was.
        /// </summary>
        public void RegisterPage(string key, Type type)
        {
            SavePageKey(key, type);
        }

        /// <summary>
        /// Returns a copy of the keys, so later registrations do not appear in it.
        /// </summary>
        public IList<string> GetRegisteredPageKeys()
        {
            return _pagesByKey.Keys.ToList();
        }

        public Type GetRegisteredPageTypeByKey(string key)
        {
            return _pagesByKey.ContainsKey(key) ? _pagesByKey[key] : null;
        }

        /// <summary>
        /// Returns the live dictionary typed as read-only, so later registrations show up through
        /// it.
        /// </summary>
        public IReadOnlyDictionary<string, Type> GetRegisteredPagesByKeys() => this._pagesByKey;

        #endregion
    }
}
