/*
 * Wraps another ILoadingIndicator so that at most one indicator is shown at a time and redundant
 * calls are skipped. _visible and _currentTitle mirror what the inner indicator currently shows,
 * and they change only under _mutex.
 */
using Nito.AsyncEx;
using Serilog;

namespace NormeZo.Dialogs.Loading
{
    public class ExclusiveLoadingIndicator : ILoadingIndicator
    {
        private readonly ILoadingIndicator _loadingIndicator;
        private readonly ILogger Logger = Log.ForContext<ExclusiveLoadingIndicator>();
        private readonly AsyncLock _mutex = new AsyncLock();
        private bool _visible;
        private string _currentTitle;

        public ExclusiveLoadingIndicator(ILoadingIndicator loadingIndicator)
        {
            _loadingIndicator = loadingIndicator;
        }

        public void Show(string title)
        {
            using (_mutex.Lock())
            {
                Logger.Information("ExclusiveLoadingIndicator->Show : title={0}", title);
                if (_visible && _currentTitle == title)
                {
                    return;
                }
                // A different title replaces the visible one. The inner indicator is hidden first,
                // so it never gets two Show calls without a Hide between them.
                if (_visible)
                {
                    _loadingIndicator.Hide();
                }
                _currentTitle = title;
                _visible = true;
                _loadingIndicator.Show(title);
            }
        }

        public void Hide()
        {
            using (_mutex.Lock())
            {
                Logger.Information("ExclusiveLoadingIndicator->Hide");
                // A Hide while hidden is ignored, so the inner Hide runs at most once per Show.
                if (_visible)
                {
                    _currentTitle = null;
                    _visible = false;
                    _loadingIndicator.Hide();
                }
            }
        }
    }
}
