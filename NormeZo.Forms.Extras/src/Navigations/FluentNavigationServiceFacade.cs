/*
 * Adapts a fluent navigation builder to the flat INavigationService API. Each call opens a chain
 * on the wrapped IFluentNavigationService with GoBack, Navigate, NavigateModal or Remove, passing
 * animated and replaceCurrentPage where they apply. It then closes the chain with a target
 * selector such as To, ToRoot, Page or At. Back and forward navigations return the Task that chain
 * produces, while removals and ClearHistory return a completed task. Current and the four page
 * events pass straight through, so the facade keeps no state beyond the wrapped service.
 */
using System;
using System.Threading.Tasks;
using NormeZo.Forms.Extras.Navigations.Configurations;
using NormeZo.Forms.Extras.Navigations.FluentNavigation;
using Xamarin.Forms;

namespace NormeZo.Forms.Extras.Navigations
{
    public class FluentNavigationServiceFacade : INavigationService
        , IFormsNavigationAware
    {
        /// <summary>
        /// The facade's only state, and every member goes through it, so two facades built on the
        /// same instance share one history.
        /// </summary>
        private readonly IFluentNavigationService _fluentNavigation;

        /// <summary>
        /// Creates its own FluentNavigationService from the registry; use the other constructor to
        /// share an existing instance with other code.
        /// </summary>
        public FluentNavigationServiceFacade(INavigationRegistry registry)
        {
            _fluentNavigation = new FluentNavigationService(registry);
        }

        public FluentNavigationServiceFacade(IFluentNavigationService delegateService)
        {
            _fluentNavigation = delegateService;
        }

        public PageMetadata Current => _fluentNavigation.Current;

        /// <summary>
        /// The accessors subscribe handlers directly on the wrapped service, so handlers see its
        /// events unchanged, and removing the same delegate through the facade detaches it there.
        /// </summary>
        public event Action<NavigationChangeEventArgs> PageChanged
        {
            add => _fluentNavigation.PageChanged += value;
            remove => _fluentNavigation.PageChanged -= value;
        }

        public event Action<NavigationChangeEventArgs> PageChanging
        {
            add => _fluentNavigation.PageChanging += value;
            remove => _fluentNavigation.PageChanging -= value;
        }

        public event Action<NavigationEventArgs> PageCreated
        {
            add => _fluentNavigation.PageCreated += value;
            remove => _fluentNavigation.PageCreated -= value;
        }

        public event Action<NavigationEventArgs> PageRemoved
        {
            add => _fluentNavigation.PageRemoved += value;
            remove => _fluentNavigation.PageRemoved -= value;
        }


        public bool CanGoBack()
        {
            return _fluentNavigation.CanGoBack();
        }

        /// <summary>
        /// ClearHistory on the wrapped service runs before this returns; the completed
        /// Task.FromResult(0) only matches the Task-returning signature.
        /// </summary>
        public Task ClearHistory()
        {
            _fluentNavigation.ClearHistory();
            return Task.FromResult(0);
        }

        public Task GoBack(bool animated = true)
        {
            return _fluentNavigation
                // sets goback operation
                .GoBack(animated)
                // called by yield on sequence builder
                .ToPreviousPage();
        }

        public Task GoBack(Type pageType, bool animated = true)
        {
            return _fluentNavigation
                // sets goback operation
                .GoBack(animated)
                // called by yield on sequence builder
                .To(pageType);
        }

        /// <summary>
        /// The count is passed unchanged to To(int), so its meaning, and what happens for zero or
        /// for more pages than exist, is up to the wrapped service.
        /// </summary>
        public Task GoBack(int count, bool animated = true)
        {
            return _fluentNavigation
                // sets goback operation
                .GoBack(animated)
                // called by yield on sequence builder
                .To(count);
        }

        public Task GoBack(string toPageKey, bool animated = true)
        {
            return _fluentNavigation
                // sets goback operation
                .GoBack(animated)
                // called by yield on sequence builder
                .To(toPageKey);
        }

        public Task GoBack<T>(bool animated = true)
        {
            return _fluentNavigation
                // sets goback operation
                .GoBack(animated)
                // called by yield on sequence builder
                .To<T>();
        }

        public Task GoBackToRoot(bool animated = true)
        {
            return _fluentNavigation.GoBack(animated).ToRoot();
        }

        /// <summary>
        /// These three predicate overloads differ only in parameter type, so an untyped lambda such
        /// as p =&gt; true is ambiguous; callers must write the parameter type, e.g. (Type t) =&gt;
        /// t == typeof(X).
        /// </summary>
        public Task GoBack(Func<Page, bool> predicate, bool animated = true)
        {
            return _fluentNavigation
                // sets goback operation
                .GoBack(animated)
                // called by yield on sequence builder
                .To(predicate);
        }

        public Task GoBack(Func<Type, bool> predicate, bool animated = true)
        {
            return _fluentNavigation                // sets goback operation
                .GoBack(animated)                   // called by yield on sequence builder
                .To(predicate);
        }

        public Task GoBack(Func<string, bool> predicate, bool animated = true)
        {
            return _fluentNavigation                // sets goback operation
                .GoBack(animated)                   // called by yield on sequence builder
                .To(predicate);
        }

        /// <summary>
        /// Forwards the Xamarin.Forms INavigation to the wrapped service; the facade keeps no copy
        /// of it.
        /// </summary>
        public void Init(INavigation navigation)
        {
            _fluentNavigation.Init(navigation);
        }

        /// <summary>
        /// A ready-made page is pushed as it is, so no constructor parameters apply;
        /// replaceCurrentPage is forwarded to Navigate together with animated.
        /// </summary>
        public Task NavigateTo(Page page, bool animated = true, bool replaceCurrentPage = false)
            => _fluentNavigation
                // sets navigate operation
                .Navigate(animated, replaceCurrentPage)
                // called by yield on sequence builder
                .To(page);

        /// <summary>
        /// The params array is forwarded unchanged; calling without extra arguments passes an empty
        /// array, not null, to To(pageType, parameters).
        /// </summary>
        public Task NavigateTo(Type pageType, bool animated = true, bool replaceCurrentPage = false, params object[] parameters)
            => _fluentNavigation
                // sets navigate operation
                .Navigate(animated, replaceCurrentPage)
                // called by yield on sequence builder
                .To(pageType, parameters);

        public Task NavigateTo(string pageKey, bool animated = true, bool replaceCurrentPage = false, params object[] parameters)
            => _fluentNavigation
                // sets navigate operation
                .Navigate(animated, replaceCurrentPage)
                // called by yield on sequence builder
                .To(pageKey, parameters);

        public Task NavigateTo<T>(bool animated = true, bool replaceCurrentPage = false, params object[] parameters)
            => _fluentNavigation
                // sets navigate operation
                .Navigate(animated, replaceCurrentPage)
                // called by yield on sequence builder
                .To<T>(parameters);

        /// <summary>
        /// Modal pushes go through NavigateModal, which takes only animated, so there is no
        /// replaceCurrentPage option here.
        /// </summary>
        public Task NavigateToModal(Page page, bool animated = true)
            => _fluentNavigation
                // sets modal navigate operation
                .NavigateModal(animated)
                // called by yield on sequence builder
                .To(page);

        public Task NavigateToModal(Type pageType, bool animated = true, params object[] parameters)
            => _fluentNavigation
                // sets modal navigate operation
                .NavigateModal(animated)
                // called by yield on sequence builder
                .To(pageType, parameters);

        public Task NavigateToModal(string pageKey, bool animated = true, params object[] parameters)
            => _fluentNavigation
                // sets modal navigate operation
                .NavigateModal(animated)
                // called by yield on sequence builder
                .To(pageKey, parameters);

        public Task NavigateToModal<T>(bool animated = true, params object[] parameters)
            => _fluentNavigation
                // sets modal navigate operation
                .NavigateModal(animated)
                // called by yield on sequence builder
                .To<T>(parameters);

        /// <summary>
        /// Each Remove overload starts a Remove() chain, picks the target with Page, At or From…To,
        /// and then returns a completed task.
        /// </summary>
        public Task Remove(Type pageType)
        {
            _fluentNavigation.Remove().Page(pageType);
            return Task.FromResult(0);
        }

        public Task Remove(string pageKey)
        {
            _fluentNavigation.Remove().Page(pageKey);
            return Task.FromResult(0);
        }

        /// <summary>
        /// Selects the page by position through At(page); the index base and any range checks
        /// belong to the wrapped service.
        /// </summary>
        public Task Remove(int page)
        {
            _fluentNavigation.Remove().At(page);
            return Task.FromResult(0);
        }

        /// <summary>
        /// Passes true as the second argument of To, the same flag that RemovePreviousPagesTo
        /// exposes as includedPage, fixed here to true.
        /// </summary>
        public Task Remove(string fromPage, string toPage)
        {
            _fluentNavigation.Remove().From(fromPage).To(toPage, true);
            return Task.FromResult(0);
        }

        public Task Remove(Type fromPage, Type toPage)
        {
            _fluentNavigation.Remove().From(fromPage).To(toPage, true);
            return Task.FromResult(0);
        }

        /// <summary>
        /// Unlike the other range overloads, the end is given as a count to To(int) rather than as
        /// a page, and no inclusion flag is passed.
        /// </summary>
        public Task Remove(int fromPage, int count)
        {
            _fluentNavigation.Remove().From(fromPage).To(count);
            return Task.FromResult(0);
        }

        public Task Remove<T>()
        {
            _fluentNavigation.Remove().Page<T>();
            return Task.FromResult(0);
        }

        public Task Remove<T, U>()
        {
            _fluentNavigation.Remove().From<T>().To<U>(true);
            return Task.FromResult(0);
        }

        /// <summary>
        /// Starts the range at FromPrevious() instead of a named page and lets the caller choose
        /// includedPage, which defaults to true.
        /// </summary>
        public Task RemovePreviousPagesTo(Type toPage, bool includedPage = true)
        {
            _fluentNavigation.Remove().FromPrevious().To(toPage, includedPage);
            return Task.FromResult(0);
        }

        public Task RemovePreviousPagesTo(string toPage, bool includedPage = true)
        {
            _fluentNavigation.Remove().FromPrevious().To(toPage, includedPage);
            return Task.FromResult(0);
        }
    }
}
