/*
 * Acts as the entry point of the fluent navigation API: after Init wraps a Xamarin.Forms
 * INavigation, each Navigate, NavigateModal, GoBack, Insert or Remove call returns a new navigator
 * object that captures this service and performs the actual stack change. Navigators reach back
 * into the service for the wrapped stack, the page registry, the two semaphores that serialize
 * their work, and the internal Dispatch methods that raise the four page events. DeletePage is the
 * shared clean-up step: it raises PageRemoved and then disposes the page. Current and
 * StackToString read the modal stack and the navigation stack for state and diagnostics.
 */
using System;
using System.Threading;
using Xamarin.Forms;
using NormeZo.Forms.Extras.Navigations.Configurations;
using NormeZo.Forms.Extras.Navigations.PageFactories;
using NormeZo.LoggerFacade;
using NormeZo.Forms.Extras.Utils;
using System.Text;
using System.Linq;

namespace NormeZo.Forms.Extras.Navigations.FluentNavigation
{
    /// <summary>
    /// Fluent navigation service.
    /// </summary>
    public class FluentNavigationService : IFluentNavigationService, IFormsNavigationAware
    {
        /// <summary>
        /// Shared by all instances and used to write the diagnostic lines in DeletePage and
        /// Current.
        /// </summary>
        private static readonly ILogger Logger = Log.ForContext<FluentNavigationService>();

        /// <summary>
        /// Handed to the Insert and Navigate navigators so they can build pages from a registered
        /// type.
        /// </summary>
        private readonly IPageFactory _factory;

        /// <summary>
        /// The Dispatch methods exist because a C# event can only be invoked from its declaring
        /// class; navigators call them to raise PageCreated, PageRemoved, PageChanging and
        /// PageChanged for this service's subscribers.
        /// </summary>
        internal void DispatchPageCreatedEvent(NavigationEventArgs arg)
        {
            PageCreated(arg);
        }

        internal void DispatchPageRemovedEvent(NavigationEventArgs arg)
        {
            PageRemoved(arg);
        }

        internal void DispatchPageChangingEvent(NavigationChangeEventArgs arg)
        {
            PageChanging(arg);
        }

        internal void DispatchPageChangedEvent(NavigationChangeEventArgs arg)
        {
            PageChanged(arg);
        }

        /// <summary>
        /// The navigation stack.
        /// Should not be used by user.
        /// </summary>
        /// <value>The navigation stack.</value>
        internal NavigationWrapper Navigation { get; private set; }

        /// <summary>
        /// The registry.
        /// Should not be used by user.
        /// </summary>
        /// <value>The registry.</value>
        internal INavigationRegistry Registry { get; private set; }

        /// <summary>
        /// Uses a new PageFactory when the caller supplies only a registry.
        /// </summary>
        public FluentNavigationService(INavigationRegistry registry) : this(new PageFactory(), registry)
        {
        }

        /// <summary>
        /// Each event starts with an empty handler, so raising it with no subscribers does not
        /// throw a NullReferenceException.
        /// </summary>
        public event Action<NavigationEventArgs> PageCreated = c => { };

        public event Action<NavigationEventArgs> PageRemoved = c => { };

        public event Action<NavigationChangeEventArgs> PageChanging = c => { };

        public event Action<NavigationChangeEventArgs> PageChanged = c => { };

        /// <summary>
        /// Held by GoBackNavigator and NavigateToNavigator through WaitAsync so that only one push
        /// or pop sequence runs at a time; SemaphoreSlim is not reentrant, so code already holding
        /// it must not call a public navigator method that waits on it again.
        /// </summary>
        internal readonly SemaphoreSlim NavigationMutex = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Separate from NavigationMutex and taken with a blocking Wait by InsertNavigator, so
        /// inserts are serialized among themselves but not against pushes and pops.
        /// </summary>
        internal readonly SemaphoreSlim InsertRemoveMutex = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Initializes fluent navigation service
        /// </summary>
        /// <param name="pageFactory">Page factory.</param>
        /// <param name="navigationRegistry">Navigation registry.</param>
        public FluentNavigationService(IPageFactory pageFactory, INavigationRegistry navigationRegistry)
        {
            _factory = pageFactory;
            Registry = navigationRegistry;
        }

        /// <summary>
        /// Fulfil navigation with Xamarin.Forms.INavigation.
        /// In UIApplicaiton: 
        ///  Latest version of Xamarin Forms provdes Application's MainPage.Navigation
        ///  you can just pass it like
        ///  NavigationService.Init(Application.MainPage.Navigation)
        /// </summary>
        /// <param name="navigation">Original navigation service.</param>
        public void Init(INavigation navigation)
        {
            // Must run before any navigator is created: GoBackNavigator and NavigateToNavigator
            // copy Navigation in their constructors, so navigators built before a later Init keep
            // the old wrapper.
            Navigation = new NavigationWrapper(navigation);
        }

        /// <summary>
        /// Go to previous page.
        /// </summary>
        /// <returns>The back.</returns>
        /// <param name="animated">If set to <c>true</c> animated.</param>
        public IGoBackNavigator GoBack(bool animated)
        {
            // A new navigator is built per call, and the animated flag is fixed for every
            // operation made through it.
            return new GoBackNavigator(this, animated);
        }

        /// <summary>
        /// Insert the specified page in stack.
        /// </summary>
        /// <param name="pageType">Page type.</param>
        public IInsertNavigator Insert(Type pageType)
        {
            // The type is resolved through the registry only when a Before method runs, and the
            // page is then built with no constructor parameters.
            return new InsertNavigator(this, _factory, pageType);
        }

        /// <summary>
        /// Insert the specified page in stack.
        /// </summary>
        /// <param name="pageKey">Page key as registered.</param>
        public IInsertNavigator Insert(string pageKey)
        {
            return new InsertNavigator(this, _factory, pageKey);
        }

        /// <summary>
        /// Insert the specified page in stack.
        /// </summary>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        public IInsertNavigator Insert<T>()
        {
            return new InsertNavigator(this, _factory, typeof(T));
        }

        /// <summary>
        /// Insert specific page.
        /// </summary>
        /// <param name="page">Page.</param>
        public IInsertNavigator Insert(Page page)
        {
            // An existing page is inserted as is, so no PageCreated event is raised for it.
            return new InsertNavigator(this, _factory, page);
        }

        /// <summary>
        /// Navigates
        /// </summary>
        /// <param name="animated">If set to <c>true</c> animated.</param>
        /// <param name="replaceCurrentPage">Replace current page by the next one.</param>
        public INavigateToNavigator Navigate(bool animated = true, bool replaceCurrentPage = false)
        {
            // The final false marks a non-modal push.
            return new NavigateToNavigator(this, _factory, animated, replaceCurrentPage, false);
        }

        /// <summary>
        /// Navigates modally
        /// </summary>
        /// <param name="animated">If set to <c>true</c> animated.</param>
        public INavigateToNavigator NavigateModal(bool animated = true)
        {
            // replaceCurrentPage is forced to false; NavigateToNavigator does not remove the
            // previous page after a modal push in any case.
            return new NavigateToNavigator(this, _factory, animated, false, true);
        }

        /// <summary>
        /// Remove pages from the stack.
        /// </summary>
        public IRemoveNavigator Remove()
        {
            return new RemoveNavigator(this);
        }

        /// <summary>
        /// Can go back.
        /// </summary>
        /// <returns><c>true</c> if this instance can go back; otherwise, <c>false</c>.</returns>
        public bool CanGoBack()
        {
            // With only the root page in the wrapper (Count 1) there is nothing to pop, so this
            // returns false.
            return Navigation.Count > 1;
        }

        /// <summary>
        /// Raises PageChanged alone, with no PageChanging, for a page change that happened outside
        /// the navigators; fromPage may be null, but toPage must not be, since its type is read.
        /// </summary>
        public void InformNavigationPageChanged(Page fromPage, Page toPage)
        {
            PageConfiguration fromPageConfig = (fromPage != null) ? Registry.ResolveOrDefault(fromPage.GetType()) : null;
            PageConfiguration toPageConfig = Registry.ResolveOrDefault(toPage.GetType());

            NavigationChangeEventArgs eventArg = new NavigationChangeEventArgs(fromPageConfig?.PageKey, fromPage, toPageConfig?.PageKey, toPage);
            PageChanged(eventArg);
        }

        /// <summary>
        /// Clears history.
        /// </summary>
        public void ClearHistory()
        {
            // The wrapper returns the pages it removed; each then gets the same PageRemoved event
            // and disposal as pages popped by navigators.
            var oldPages = Navigation.ClearHistory();

            foreach (var pageToDelete in oldPages)
            {
                DeletePage(pageToDelete);
            }
        }

        /// <summary>
        /// Callers that already resolved the page configuration pass it to skip a second registry
        /// lookup.
        /// </summary>
        internal void DeletePage(Page p, PageConfiguration pageConfig = null)
        {
            try
            {
                if (pageConfig == null)
                    pageConfig = Registry.ResolveOrDefault(p.GetType());

                // The event is raised before Dispose, so handlers still see a live page.
                DispatchPageRemovedEvent(new NavigationEventArgs(pageConfig.PageKey, p));

                if (p is IDisposable disposable)
                    disposable.Dispose();
            }
            catch (Exception e)
            {
                // Logs the exception message, the thread, the page, its configuration, the
                // registry and both stacks, then rethrows with throw; so the original stack trace
                // is kept.
                Logger.Error("PE-9322 1. Exception: " + e.Message);
                Logger.Error("PE-9322 2. IsMainThread: " + ThreadHelper.IsOnMainThread.ToString());
                Logger.Error("PE-9322 3. Page:" + p?.ToString() + " / pageType:" + p?.GetType() + " / pageConfig:" +
                             pageConfig + " / Registry:" + Registry?.ToString());
                Logger.Error("PE-9322 4. " + StackToString());
                throw;
            }
        }

        /// <summary>
        /// Reports the topmost page, preferring the modal stack: any open modal page wins over the
        /// navigation stack, and isModal tells callers which stack it came from.
        /// </summary>
        public PageMetadata Current
        {
            get
            {
                // Starts as true and is cleared only when the modal stack is empty, so the flag
                // matches the stack the page was read from.
                bool isModal = true;
                Page currentPage = null;
                PageConfiguration pageConfig = null;

                try
                {
                    currentPage = Navigation.ModalStack.LastOrDefault();
                    if (currentPage == null)
                    {
                        currentPage = Navigation.NavigationStack.LastOrDefault();
                        isModal = false;
                    }

                    if (currentPage == null)
                    {
                        // Both stacks are empty, as before the first push.
                        return null;
                    }

                    pageConfig = Registry.ResolveOrDefault(currentPage.GetType());
                    return new PageMetadata(pageConfig.PageKey, currentPage, isModal, pageConfig.NoHistory);
                }

                catch (Exception e)
                {
                    // Same diagnostic logging as DeletePage, plus the NoHistory and isModal
                    // values, before rethrowing.
                    Logger.Error("PE-9322 1. Exception: " + e.Message);
                    Logger.Error("PE-9322 2. IsMainThread: " + ThreadHelper.IsOnMainThread.ToString());
                    Logger.Error("PE-9322 3. Page:" + currentPage?.ToString() + " / pageType:" + currentPage?.GetType() +
                                 " / pageConfig:" + pageConfig + " / pageConfigNoHistory " + pageConfig?.NoHistory + " / Registry:" + Registry?.ToString()
                                 + " / isModal: " + isModal.ToString());
                    Logger.Error("PE-9322 4. " + StackToString());
                    throw;
                }
            }
        }

        /// <summary>
        /// Returns a fixed message instead of throwing when the wrapper or either stack is missing,
        /// since it is called from the exception handlers above.
        /// </summary>
        public string StackToString()
        {
            if (Navigation == null)
                return "No navigation";

            if (Navigation.NavigationStack == null)
                return "No navigation stack";

            if (Navigation.ModalStack == null)
                return "No modal stack";

            StringBuilder sb = new StringBuilder();
            // Example: with a root and one pushed page and no modal, the text is a blank line,
            // "Navigation list:", two "- " lines, then "Modal list:" with nothing after it.
            sb.AppendLine().AppendLine("Navigation list:");
            foreach (Page item in Navigation.NavigationStack)
            {
                sb.AppendFormat("- {0}", item).AppendLine();
            }

            sb.AppendLine("Modal list:");
            foreach (Page item in Navigation.ModalStack)
            {
                sb.AppendFormat("- {0}", item).AppendLine();
            }

            return sb.ToString();
        }
    }
}
