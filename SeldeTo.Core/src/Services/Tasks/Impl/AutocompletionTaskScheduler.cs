/*
 * Runs at most one queued async operation at a time and keeps only the latest pending one.
 * QueueTask starts a background loop when nothing is current; otherwise it overwrites the single
 * waiting slot, so requests queued in between are dropped. The loop runs the current operation,
 * then under _sync promotes the waiting one and ends once none is left. CancelAllTasks clears both
 * slots and cancels the current token source. OnRunningStateChanged fires only when the running
 * flag actually flips.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;

namespace SeldeTo.Core.Services.Tasks.Impl
{
    public class AutocompletionTaskScheduler : ITaskScheduler
    {
        private readonly AsyncLock _mutexRunning = new AsyncLock();
        private readonly AsyncLock _mutexCurrent = new AsyncLock();
        private readonly AsyncLock _mutexWaiting = new AsyncLock();
        private readonly object _sync = new object();
        private bool _running = false;
        /// <summary>
        /// Each slot pairs an operation with the token source that CancelAllTasks cancels.
        /// </summary>
        private Tuple<Func<Task>, CancellationTokenSource> _waitingOperation;
        private Tuple<Func<Task>, CancellationTokenSource> _currentOperation;

        /// <summary>
        /// A no-op default handler lets the setter raise the event without a null check.
        /// </summary>
        public event Action<bool> OnRunningStateChanged = _ => { };

        public AutocompletionTaskScheduler()
        {
            _running = false;
        }

        public void QueueTask(Func<Task> func, CancellationTokenSource tokenSource)
        {
            // The check and the assignment share _sync with the loop's promotion step, so a new
            // task cannot land between the loop deciding to stop and clearing the current slot.
            lock (_sync)
            if(CurrentOperation == null)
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
            // Captured so the loop can later tell whether CurrentOperation still refers to this
            // same operation.
            var operation = CurrentOperation;
            Task.Run(async () =>
            {
                // Running turning false after a cancel also ends the loop at this test.
                while (operation != null && Running)
                {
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
                        // With no waiting operation, CurrentOperation becomes null, the loop ends
                        // and Running turns false. The next QueueTask then sees an empty slot and
                        // starts a fresh loop.
                        StartNextTask();
                        operation = CurrentOperation;
                        Running = (CurrentOperation == null) ? false : true;
                    }
                }
            }).ConfigureAwait(false);
        }

        public void CancelAllTasks()
        {
            // Under the loop's lock, so a promotion cannot slip between the check and the cancel.
            lock (_sync)
            {
                Stop();
                WaitingOperation = null;
                if(CurrentOperation != null)
                {
                    // Cancel only signals the token; the running function goes on until it
                    // observes it. When it returns, the loop finds the slot changed and breaks.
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

#region properties
        private bool Running
        {
            get
            {
                using (_mutexRunning.Lock()) { return _running; }
            }
            set
            {
                using (_mutexRunning.Lock())
                {
                    if (_running != value)
                    {
                        _running = value;
                        // Handlers run synchronously on the thread that changed the flag, while
                        // _mutexRunning is still held.
                        OnRunningStateChanged(_running);
                    }
                }
            }
        }
        private Tuple<Func<Task>, CancellationTokenSource> WaitingOperation
        {
            get
            {
                using (_mutexWaiting.Lock())
                {
                    return _waitingOperation;
                }
            }

            set
            {
                using (_mutexWaiting.Lock())
                {
                    _waitingOperation = value;
                }
            }
        }
        private Tuple<Func<Task>, CancellationTokenSource> CurrentOperation
        {
            get
            {
                using (_mutexCurrent.Lock())
                {
                    return _currentOperation;
                }
            }

            set
            {
                using (_mutexCurrent.Lock())
                {
                    _currentOperation = value;
                }
            }
        }
#endregion
    }
}
