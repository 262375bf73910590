/*
 * Tracks navigation timing: the current and previous page keys, whether the current page is
 * running, its elapsed time, and the last elapsed time recorded for a given page type.
 */
using NodaTime;

namespace prinevio.Sources.Services.Pages
{
    public interface INavigationMetricsManager
    {
        bool IsCurrentPageRunning { get; }

        string CurrentPageKey { get; }

        string PreviousPageKey { get; }

        Duration GetCurrentPageTimeElapsed();

        Duration GetLastTimeElapsedForPage<T>();
    }
}
