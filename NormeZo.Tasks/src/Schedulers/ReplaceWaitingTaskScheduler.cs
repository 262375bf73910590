/*
 * Runs async jobs one at a time on one background loop and keeps at most one job waiting, so a
 * newer job replaces the waiting one and the older one never runs. QueueTask starts the loop when
 * no job is current. After each job the loop promotes the waiting job under _sync and stops when
 * nothing is left. CancelAllTasks clears both slots and cancels the current job's token source.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;

namespace NormeZo.Tasks.Schedulers
{
    public class ReplaceWaitingTaskScheduler : ITaskScheduler
    {
        #region Events

        /// <summary>
        /// The empty handler lets the event be raised without a null check. It fires true when the
        /// loop starts and false when the loop ends or is cancelled.
        /// </summary>
        public event Action<bool> OnRunningStateChanged = _ => { };

        #endregion

        #region Fields

        private readonly AsyncLock _mutexRunning = new AsyncLock();
        private readonly AsyncLock _mutexCurrent = new AsyncLock();
        private readonly AsyncLock _mutexWaiting = new AsyncLock();
        private readonly object _sync = new object();

        private bool _running;

        private Tuple<Func<Task>, CancellationTokenSource> _waitingOperation;
        private Tuple<Func<Task>, CancellationTokenSource> _currentOperation;

        #endregion

        #region Constructors

        public ReplaceWaitingTaskScheduler()
        {
            _running = false;
        }

        #endregion

        #region ITaskScheduler Implementation

        public void QueueTask(Func<Task> func, CancellationTokenSource tokenSource)
        {
            // The check and the loop's promotion share one lock, so a loop ending just now is seen.
            lock (_sync)
            if (CurrentOperation == null)
            {
                CurrentOperation = new Tuple<Func<Task>, CancellationTokenSource>(func, tokenSource);
                Start();
            }
            else
            {
                // Example: with A running and B waiting, queuing C overwrites B. When A ends the
                // loop runs C, and B is dropped.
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
            var operation = CurrentOperation;
            Task.Run(async () =>
            {
                // operation is a local copy, so after each job the loop can compare it with
                // CurrentOperation to tell whether a cancel replaced it.
                while (operation != null && Running)
                {
                    // The loop runs jobs one after another; a failed job does not stop it.
                    try
                    {
                        await operation.Item1();
                    }
                    catch (Exception)
                    {
                    }
                    lock (_sync)
                    {
                        // After a cancel the current job belongs to another loop, or none.
                        if (CurrentOperation != operation)
                        {
                            break;
                        }
                        StartNextTask();
                        operation = CurrentOperation;
                        // If nothing was waiting, CurrentOperation is now null, so Running turns
                        // false, the event fires, and the while condition ends the loop.
                        Running = CurrentOperation != null;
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
                if (CurrentOperation != null)
                {
                    // Cancel only signals the token, so the job keeps running until it observes
                    // it. The old loop then breaks because CurrentOperation no longer matches its
                    // copy.
                    CurrentOperation.Item2.Cancel();
                    CurrentOperation = null;
                }
            }
        }
        #endregion

        private void StartNextTask()
        {
            CurrentOperation = WaitingOperation;
            WaitingOperation = null;
        }

        #region Properties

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
                        // The event is raised while _mutexRunning is held, and only on an actual
                        // change, so repeated sets to the same value stay silent.
                        OnRunningStateChanged(_running);
                    }
                }
            }
        }

        private Tuple<Func<Task>, CancellationTokenSource> WaitingOperation
        {
            get
            {
                using (_mutexWaiting.Lock()) { return _waitingOperation; }
            }
            set
            {
                using (_mutexWaiting.Lock()) { _waitingOperation = value; }
            }
        }

        private Tuple<Func<Task>, CancellationTokenSource> CurrentOperation
        {
            get
            {
                using (_mutexCurrent.Lock()) { return _currentOperation; }
            }
            set
            {
                using (_mutexCurrent.Lock()) { _currentOperation = value; }
            }
        }
        #endregion
    }
}
