/*
 * Runs queued asynchronous operations one at a time on an executor, with starts spaced by at least
 * a minimal period, and keeps only the newest pending operation. QueueTask either makes the
 * operation current and starts a loop, or overwrites the single waiting slot. The loop waits for
 * the next allowed instant, runs the operation, and then under _sync promotes the waiting one,
 * ending when none is left. CancelAllTasks empties both slots and cancels the current token, and
 * the loop exits once it sees the current operation has changed.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NodaTime;
using NormeZo.Tasks.Executors;
using NormeZo.Tasks.Schedulers;
using NormeZo.Time;

namespace NormeZo.Tasks.Schedulers
{
    public class ThrottledTaskScheduler : ITaskScheduler
    {
        private readonly object _mutexRunning = new object();
        private readonly object _mutexCurrent = new object();
        private readonly object _mutexWaiting = new object();
        private readonly object _sync = new object();

        private bool _running;

        /// <summary>
        /// Minimal gap between the starts of consecutive operations.
        /// </summary>
        private readonly Duration _minimalPeriodicityMillis;

        /// <summary>
        /// Earliest instant the next operation may start; set to construction time so the first
        /// operation runs without delay.
        /// </summary>
        private Instant _nextOperationTime;

        private readonly ITaskExecutor _taskExecutor;
        private readonly ITimeService _timeService;

        /// <summary>
        /// Single slot: a newer queued operation replaces the one waiting here, and the replaced
        /// one's token is not cancelled.
        /// </summary>
        private Tuple<Func<Task>, CancellationTokenSource> _waitingOperation;
        private Tuple<Func<Task>, CancellationTokenSource> _currentOperation;

        /// <summary>
        /// A no-op default handler lets the event be raised without a null check.
        /// </summary>
        public event Action<bool> OnRunningStateChanged = isRunning => { };

        public ThrottledTaskScheduler(ITaskExecutor taskExecutor, ITimeService timeService, int minimalTaskPeriodicityMillis)
        {
            _taskExecutor = taskExecutor;
            _timeService = timeService;
            _running = false;
            _minimalPeriodicityMillis = Duration.FromMilliseconds(minimalTaskPeriodicityMillis);
            _nextOperationTime = Time.NodaTime.CurrentClock.Clock.GetCurrentInstant();
        }

        /// <summary>
        /// Example: queueing A, B and C while A runs makes A run, C replace B, and C start after A
        /// finishes.
        /// </summary>
        public void QueueTask(Func<Task> func, CancellationTokenSource tokenSource)
        {
            // The whole check-and-assign runs under _sync, so it cannot interleave with the loop's
            // promotion step.
            lock (_sync)
            if (CurrentOperation == null)
            {
                CurrentOperation = new Tuple<Func<Task>, CancellationTokenSource>(func, tokenSource);
                Start();
            }
            else
            {
                WaitingOperation = new Tuple<Func<Task>, CancellationTokenSource>(func, tokenSource);
            }
        }

        private void Stop()
        {
            Running = false;
        }

        private void Start()
        {
            Running = true;
            // Captured locally so that, after each await, an identity comparison with
            // CurrentOperation shows whether a cancel replaced it.
            var operation = CurrentOperation;
            _taskExecutor.Execute(async () =>
            {
                while (operation != null && Running)
                {
                    // Negative once the period has passed. Example: with a 500 ms period, an
                    // operation started at 0 and finished at 200 leaves a 300 ms wait.
                    var throttleMs = _nextOperationTime - Time.NodaTime.CurrentClock.Clock.GetCurrentInstant();
                    await Throttle(throttleMs);
                    // After a cancel during the delay, the cancelled operation does not run.
                    if (CurrentOperation != operation)
                        break;
                    // Set before running, so the period is measured from start to start.
                    _nextOperationTime = Time.NodaTime.CurrentClock.Clock.GetCurrentInstant().Plus(_minimalPeriodicityMillis);
                    try
                    {
                        await operation.Item1();
                    }
                    catch (Exception)
                    {
                        // A failed operation must not stop the loop.
                    }
                    lock (_sync)
                    {
                        // After a cancel the current operation belongs to another loop, or none.
                        if (CurrentOperation != operation)
                        {
                            break;
                        }
                        // With nothing waiting this makes CurrentOperation null, so Running
                        // becomes false and the loop ends; a later QueueTask starts a new loop.
                        StartNextTask();
                        operation = CurrentOperation;
                        Running = CurrentOperation != null;
                    }
                }
            });
        }

        public void CancelAllTasks()
        {
            // Under the loop's lock, so a promotion cannot slip between the check and the cancel.
            lock (_sync)
            {
                Stop();
                WaitingOperation = null;
                if (CurrentOperation != null)
                {
                    CurrentOperation.Item2.Cancel();
                    CurrentOperation = null;
                }
            }
        }

        private void StartNextTask()
        {
            CurrentOperation = WaitingOperation;
            WaitingOperation = null;
        }

        /// <summary>
        /// Only positive durations delay, and the cast drops fractional milliseconds.
        /// </summary>
        private async Task Throttle(Duration throttleMillis)
        {
            if (throttleMillis > Duration.Zero)
                await _timeService.AsyncDelay((int) throttleMillis.ToTimeSpan().TotalMilliseconds);
        }

        private bool Running
        {
            get
            {
                lock (_mutexRunning)
                {
                    return _running;
                }
            }
            set
            {
                lock (_mutexRunning)
                {
                    // The event fires only on an actual change, and it fires while the lock is
                    // held.
                    if (_running != value)
                    {
                        _running = value;
                        OnRunningStateChanged(_running);
                    }
                }
            }
        }

        /// <summary>
        /// The per-field locks make single reads and writes atomic; compound steps rely on _sync.
        /// </summary>
        private Tuple<Func<Task>, CancellationTokenSource> WaitingOperation
        {
            get { lock (_mutexWaiting) return _waitingOperation; }
            set { lock (_mutexWaiting) _waitingOperation = value; }
        }

        private Tuple<Func<Task>, CancellationTokenSource> CurrentOperation
        {
            get { lock (_mutexCurrent) return _currentOperation; }
            set { lock (_mutexCurrent) _currentOperation = value; }
        }
    }
}
