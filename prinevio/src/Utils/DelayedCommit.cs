/*
 * Coalesces bursts of Commit calls into one run of an async action after a fixed delay. The first
 * Commit sets HasPendingCommits and starts the timer, and further calls return at once until the
 * action has run. For example, with a 500 ms interval, calls at 0, 100 and 300 ms lead to a single
 * run at about 500 ms. Cancel stops the timer and clears the flag, and disposing disposes the
 * timer.
 */
using NormeZo.Time.Timer;
using System;
using System.Threading.Tasks;

namespace prinevio.Sources.Utils
{
    public class DelayedCommit : IDisposable
    {
        private readonly int _commitIntervalMs;
        private readonly Func<Task> _commitAction;

        private readonly ITimer _timer;
        private readonly object _lock = new object();

        private bool _disposed = false;
        public DelayedCommit(Func<Task> commitDelegate, int commitIntervalMs, ITimer timer)
        {
            _commitAction = commitDelegate;
            _commitIntervalMs = commitIntervalMs;
            _timer = timer;
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }


        protected virtual void Dispose(bool disposing)
        {
            if (!_disposed)
            {
                if (disposing)
                {
                    _timer?.Dispose();
                }
                _disposed = true;
            }
        }

        public bool HasPendingCommits { get; private set; }

        public void Commit()
        {
            // Calls made while a run is pending are dropped, not queued.
            if (HasPendingCommits)
            {
                return;
            }
            lock (_lock)
            {
                HasPendingCommits = true;
                // The flag is cleared once the action finishes, whether it completes or throws.
                _timer.Start(TimeSpan.FromMilliseconds(_commitIntervalMs), async () =>
                {
                    try
                    {
                        await _commitAction.Invoke();
                    }
                    finally
                    {
                        HasPendingCommits = false;
                    }
                });
            }
        }

        /// <summary>
        /// Stops the timer and resets HasPendingCommits.
        /// </summary>
        public void Cancel()
        {
            _timer?.Cancel();
            // Clearing the flag lets the next Commit start a new timer.
            HasPendingCommits = false;
        }
    }
}
