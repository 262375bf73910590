/*
 * Decides when the loading indicator is visible from two counters: pending show requests, and
 * disable requests such as those DialogManager makes while a dialog is open. The indicator is
 * visible only while at least one show is pending and no disable is outstanding. Every public
 * method takes _mutex, and the counters, title and priority change only under it.
 */
using System;
using Nito.AsyncEx;
using Serilog;
using ILogger = Serilog.ILogger;

namespace NormeZo.Dialogs.Loading
{
    public class LoadingIndicatorManager : ILoadingIndicatorManager
    {
        private readonly ILoadingIndicator _loadingIndicator;
        private readonly ILogger Logger = Log.ForContext<LoadingIndicatorManager>();
        private readonly AsyncLock _mutex = new AsyncLock();

        private int _showRequestCount;
        private int _disableRequestCount;
        private string _currentTitle;

        /// <summary>
        /// Priority of the request that set _currentTitle. It is reset to LOW once no show is
        /// pending.
        /// </summary>
        private LoadingPriority _priority;

        public LoadingIndicatorManager(ILoadingIndicator loadingIndicator)
        {
            _loadingIndicator = loadingIndicator;
        }

        public void RequestShowLoading(string title, LoadingPriority priority = LoadingPriority.NORMAL)
        {
            using (_mutex.Lock())
            {
                Logger.Information("LoadingIndicatorManager->RequestShowLoading : title={0} prority={1} _disableRequestCount={2} _showRequestCount={3} _priority={4} _currentTitle={5}", title, priority, _disableRequestCount, _showRequestCount, _priority, _currentTitle);
                _showRequestCount++;
                // A request takes over the title when none is set or its priority is equal or
                // higher, so ties go to the latest request. For example, NORMAL "A" then LOW "B"
                // keeps "A" with a count of 2, and a later HIGH "C" switches to "C". While
                // disabled, the title is only recorded, and Enable shows it later.
                if (_currentTitle == null || priority >= _priority)
                {
                    _priority = priority;
                    _currentTitle = title;
                    if (UnsafeIsEnabled())
                    {
                        _loadingIndicator.Show(_currentTitle);
                    }
                }
            }
        }

        public void RequestHideLoading()
        {
            using (_mutex.Lock())
            {
                Logger.Information("LoadingIndicatorManager->RequestHideLoading : _disableRequestCount={0} _showRequestCount={1}", _disableRequestCount, _showRequestCount);
                // Extra hides are ignored, so the count never drops below zero. The title is
                // cleared only when the last request ends, and an earlier request's title is not
                // restored.
                if (_showRequestCount > 0)
                {
                    _showRequestCount--;
                    if (_showRequestCount == 0)
                    {
                        _currentTitle = null;
                        _priority = LoadingPriority.LOW;
                        if (UnsafeIsEnabled())
                        {
                            _loadingIndicator.Hide();
                        }
                    }
                }
            }
        }

        public bool IsEnabled() {
            using (_mutex.Lock()) {
                Logger.Information("LoadingIndicatorManager->IsEnabled : _disableRequestCount={0}", _disableRequestCount, _showRequestCount);
                return _disableRequestCount == 0;
            }
        }

        public void Disable() {
            using (_mutex.Lock()) {
                Logger.Information("LoadingIndicatorManager->Disable : _disableRequestCount={0} _showRequestCount={1}", _disableRequestCount, _showRequestCount);
                // Only the first outstanding disable hides the indicator, and only when a show is
                // pending.
                var disable = _disableRequestCount == 0;
                _disableRequestCount++;
                if(disable && _showRequestCount > 0) {
                    _loadingIndicator.Hide();
                }
            }
        }

        public void Enable() {
            using (_mutex.Lock()) {
                Logger.Information("LoadingIndicatorManager->Enable : _disableRequestCount={0} _showRequestCount={1}", _disableRequestCount, _showRequestCount);
                // The count is clamped at zero, so unmatched Enable calls are absorbed. If the
                // count is zero here and a show is pending, Show runs again even when it was
                // already zero. ExclusiveLoadingIndicator ignores a repeated Show of its visible
                // title.
                _disableRequestCount = Math.Max(0, _disableRequestCount - 1);
                if (_disableRequestCount == 0 && _showRequestCount > 0) {
                    _loadingIndicator.Show(_currentTitle);
                }
            }
        }

        /// <summary>
        /// The caller must already hold _mutex. IsEnabled takes the lock itself, and Nito's
        /// AsyncLock is not reentrant.
        /// </summary>
        private bool UnsafeIsEnabled() {
            return _disableRequestCount == 0;
        }


    }
}
