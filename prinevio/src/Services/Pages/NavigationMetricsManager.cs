/*
 * Tracks which page is shown and how long it has been on screen, driven by events from the
 * navigation service. The constructor subscribes the handlers and Dispose removes them. On each
 * page enter, the current page becomes the previous one, the new page becomes current, and the
 * clock instant is recorded. Elapsed-time queries measure from that instant for the current page,
 * fall back to a per-type map for other types, and return zero otherwise.
 */
using System;
using System.Collections.Generic;
using NodaTime;
using SeldeTo.Core.Services.Navigation;
using Xamarin.Forms;

namespace prinevio.Sources.Services.Pages
{
    public class NavigationMetricsManager : INavigationMetricsManager, IDisposable
    {
        /// <summary>
        /// Looked up by exact page type, and only when that type is not the current page's type.
        /// </summary>
        private Dictionary<Type, Duration> _lastElapsedTimeByPageMap = new Dictionary<Type, Duration>();
        private IPeNavigationService _navigationService;
        private IClock _clock;
        private IPeNavigationRegistry _navigationRegistry;
        private readonly object _pageLock = new object();

        public bool IsCurrentPageRunning { get; private set; } = false;

        /// <summary>
        /// Null until the first page enter; the key itself comes from the navigation service.
        /// </summary>
        public string CurrentPageKey => _currentPage != null ? _navigationService.GetPageKey(_currentPage) : null;

        public string PreviousPageKey => _previousPage != null ? _navigationService.GetPageKey(_previousPage) : null;

        private Page _currentPage;
        private Page _previousPage;
        private Instant _pageEnterTime;

        public NavigationMetricsManager(IPeNavigationService navigationService, IClock clock, IPeNavigationRegistry navigationRegistry)
        {
            _navigationService = navigationService;
            _navigationRegistry = navigationRegistry;

            _clock = clock;

            AddHandlers();
        }

        public void Dispose()
        {
            RemoveHandlers();
        }

        private void AddHandlers()
        {
            _navigationService.OnNavigationLoaded += Init;
            _navigationService.OnBeforePageSwitch += OnBeforePageSwitch;
            _navigationService.OnPageEnter += OnPageEnter;
            _navigationService.OnPageExit += OnPageExit;
        }

        private void RemoveHandlers()
        {
            if (_navigationService != null)
            {
                _navigationService.OnBeforePageSwitch -= OnBeforePageSwitch;
                _navigationService.OnPageEnter -= OnPageEnter;
                _navigationService.OnPageExit -= OnPageExit;
            }
        }

        private void Init()
        {
            // Unsubscribes itself, so this setup runs only on the first navigation-loaded event.
            _navigationService.OnNavigationLoaded -= Init;

            _navigationRegistry.GetRegisteredPagesByKeys();
        }

        private void OnBeforePageSwitch(Page oldPage, Page newPage, bool isModal)
        {
        }

        private void OnPageEnter(Page page)
        {
            lock (_pageLock)
            {
                // Shifted inside the lock so that the previous and current pair change together.
                _previousPage = _currentPage;
                _currentPage = page;
            }
            _pageEnterTime = _clock.GetCurrentInstant();
        }

        private void OnPageExit(Page page)
        {
            IsCurrentPageRunning = false;
        }

        public Duration GetCurrentPageTimeElapsed()
        {
            // Example: a page entered at T with the clock now at T+5 s gives 5 s. Before any page
            // enter, the start is the default Instant, the Unix epoch.
            return _clock.GetCurrentInstant().Minus(_pageEnterTime);
        }

        public Duration GetLastTimeElapsedForPage<TPage>()
        {
            return GetLastTimeElapsedForPageType(typeof(TPage));
        }

        public Duration GetLastTimeElapsedForPageType(Type pageType)
        {
            // Needs an exact runtime type match, so a subclass of pageType does not count; with no
            // current page, the check fails for any non-null type.
            if (_currentPage?.GetType() == pageType)
            {
                return GetCurrentPageTimeElapsed();
            }

            if (_lastElapsedTimeByPageMap.ContainsKey(pageType))
            {
                return _lastElapsedTimeByPageMap[pageType];
            }

            return Duration.Zero;
        }

        public Duration GetLastTimeElapsedForPageKey(string key)
        {
            var pageType = _navigationRegistry.GetRegisteredPageTypeByKey(key);

            return GetLastTimeElapsedForPageType(pageType);
        }
    }
}
