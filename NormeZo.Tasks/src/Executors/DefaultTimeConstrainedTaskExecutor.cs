/*
 * Runs work under one of two timing policies: a minimum total duration, or fixed extra delays
 * before and after the work. Each public overload forwards to a private helper. Helpers that take
 * plain int durations turn positive values into constant delegates and non-positive values into
 * null, then call the delegate-based helper that does the work. All timing reads and waits go
 * through NodaTime.CurrentClock, so the clock it returns controls both elapsed-time measurement
 * and delays. A delay still runs when the work throws, and the exception is then rethrown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Tasks.Executors
{
    using NodaTime = NormeZo.Time.NodaTime;

    /// <summary>
    /// An implementation of <see cref="ITimeConstrainedTaskExecutor"/> that enforces a minimum execution time
    /// or adds delays before and after the executed work.
    /// </summary>
    public class DefaultTimeConstrainedTaskExecutor : ITimeConstrainedTaskExecutor
    {
        /// <inheritdoc />
        public Task Execute(Action action, int minDuration, CancellationToken cancellationToken = default(CancellationToken))
            => ExecuteWithMinDuration(
                NodaTime.CurrentClock.UtcNow,
                new DefaultTaskExecutor().Execute(action, cancellationToken),
                minDuration,
                cancellationToken);

        /// <inheritdoc />
        public Task Execute(Action action, Func<int> minDurationFunc, CancellationToken cancellationToken = default(CancellationToken))
            => ExecuteWithMinDuration(
                NodaTime.CurrentClock.UtcNow,
                new DefaultTaskExecutor().Execute(action, cancellationToken),
                minDurationFunc,
                cancellationToken);

        /// <inheritdoc />
        public Task Execute(Func<Task> function, int minDuration, CancellationToken cancellationToken = default(CancellationToken))
            => ExecuteWithMinDuration(
                NodaTime.CurrentClock.UtcNow,
                new DefaultTaskExecutor().Execute(function, cancellationToken),
                minDuration,
                cancellationToken);

        /// <inheritdoc />
        public Task Execute(Func<Task> function, Func<int> minDurationFunc, CancellationToken cancellationToken = default(CancellationToken))
            => ExecuteWithMinDuration(
                NodaTime.CurrentClock.UtcNow,
                new DefaultTaskExecutor().Execute(function, cancellationToken),
                minDurationFunc,
                cancellationToken);

        /// <inheritdoc />
        public Task<TResult> Execute<TResult>(Func<TResult> function, int minDuration, CancellationToken cancellationToken = default(CancellationToken))
            => ExecuteWithMinDuration(
                NodaTime.CurrentClock.UtcNow,
                new DefaultTaskExecutor().Execute(function, cancellationToken),
                minDuration,
                cancellationToken);

        /// <inheritdoc />
        public Task<TResult> Execute<TResult>(Func<TResult> function, Func<TResult, int> minDurationFunc, CancellationToken cancellationToken = default(CancellationToken))
            => ExecuteWithMinDuration(
                NodaTime.CurrentClock.UtcNow,
                new DefaultTaskExecutor().Execute(function, cancellationToken),
                minDurationFunc,
                cancellationToken);

        /// <inheritdoc />
        public Task<TResult> Execute<TResult>(Func<Task<TResult>> function, int minDuration, CancellationToken cancellationToken = default(CancellationToken))
            => ExecuteWithMinDuration(
                NodaTime.CurrentClock.UtcNow,
                new DefaultTaskExecutor().Execute(function, cancellationToken),
                minDuration,
                cancellationToken);

        /// <inheritdoc />
        public Task<TResult> Execute<TResult>(Func<Task<TResult>> function, Func<TResult, int> minDurationFunc, CancellationToken cancellationToken = default(CancellationToken))
            => ExecuteWithMinDuration(
                NodaTime.CurrentClock.UtcNow,
                new DefaultTaskExecutor().Execute(function, cancellationToken),
                minDurationFunc,
                cancellationToken);

        /// <summary>
        /// Minimum-duration path for non-generic work; the public overloads read startTime before
        /// building the task argument, so the measured time covers the whole run.
        /// </summary>
        async Task ExecuteWithMinDuration(DateTime startTime, Task task, int minDuration, CancellationToken cancellationToken)
        {
            // A non-positive minimum becomes a null delegate, which later means the task is just
            // awaited with no padding; for example, 0 or -5 gives no delay at all.
            var minDurationFunc = minDuration > 0 ? () => minDuration : (Func<int>)null;

            await ExecuteWithMinDuration(startTime, task, minDurationFunc, cancellationToken);
        }

        async Task<TResult> ExecuteWithMinDuration<TResult>(DateTime startTime, Task<TResult> task, int minDuration, CancellationToken cancellationToken)
        {
            // The constant delegate ignores the result, so an int minimum applies the same way
            // whatever the work returns.
            var minDurationFunc = minDuration > 0 ? (TResult r) => minDuration : (Func<TResult, int>)null;

            return await ExecuteWithMinDuration(startTime, task, minDurationFunc, cancellationToken);
        }

        /// <summary>
        /// The task is already running when it arrives here; this method only awaits it and then
        /// pads the total time up to the minimum.
        /// </summary>
        async Task ExecuteWithMinDuration(DateTime startTime, Task task, Func<int> minDurationFunc, CancellationToken cancellationToken)
        {
            if (minDurationFunc != null)
            {
                try
                {
                    // Waiting for the task first means the elapsed time measured next covers the
                    // whole run.
                    await task;

                    // The minimum is read from the delegate only after the work finishes, so a
                    // delegate can compute it late.
                    await AddDurationIfTaskExecutionTooFast(startTime, minDurationFunc(), cancellationToken);
                }
                catch (Exception)
                {
                    // A failed task is also held to the minimum, so an error cannot come back
                    // faster than a success would.
                    await AddDurationIfTaskExecutionTooFast(startTime, minDurationFunc(), cancellationToken);

                    // A bare throw rethrows the original exception with its stack trace kept; if
                    // the padding delay itself throws, that exception is the one that propagates.
                    throw;
                }
            }
            else
            {
                // With no minimum, the result or exception passes straight through with no clock
                // read.
                await task;
            }
        }

        /// <summary>
        /// Generic version of the same rule, where the minimum can depend on the value the work
        /// returned.
        /// </summary>
        async Task<TResult> ExecuteWithMinDuration<TResult>(DateTime startTime, Task<TResult> task, Func<TResult, int> minDurationFunc, CancellationToken cancellationToken)
        {
            if (minDurationFunc != null)
            {
                try
                {
                    var result = await task;

                    // The result is passed to the delegate, so different results can set different
                    // minimums before the value is handed back.
                    await AddDurationIfTaskExecutionTooFast(startTime, minDurationFunc(result), cancellationToken);

                    return result;
                }
                catch (Exception)
                {
                    // No result exists on failure, so the delegate gets default(TResult), which is
                    // null for reference types and zero for numeric ones, and must handle it.
                    await AddDurationIfTaskExecutionTooFast(startTime, minDurationFunc(default(TResult)), cancellationToken);

                    throw;
                }
            }
            else
            {
                return await task;
            }
        }

        /// <summary>
        /// Pads only the shortfall; for example, with a minimum of 500 ms and 120 ms already
        /// elapsed since startTime, it waits 380 ms, and if 600 ms have elapsed it waits nothing.
        /// </summary>
        async Task AddDurationIfTaskExecutionTooFast(DateTime startTime, int minDuration, CancellationToken cancellationToken)
        {
            var now = NodaTime.CurrentClock.UtcNow;
            // Casting to int drops the fraction, so 120.9 ms counts as 120 ms and the padding can
            // be up to one millisecond longer.
            var elapsedTime = (int)(now - startTime).TotalMilliseconds;

            if (elapsedTime < minDuration)
            {
                // The wait goes through the shared time service with the caller's token, so a
                // cancellation during padding ends this wait.
                await NodaTime.CurrentClock.TimeService.AsyncDelay(minDuration - elapsedTime, cancellationToken);
            }
        }

        /// <inheritdoc />
        public Task Execute(Action action, int delayBeforeAction, int delayPostAction, CancellationToken cancellationToken = default(CancellationToken))
            => ExecuteWithExtraDelay(action, delayBeforeAction, delayPostAction, cancellationToken);

        /// <inheritdoc />
        public Task Execute(Action action, Func<int> delayBeforeAction, Func<int> delayPostAction, CancellationToken cancellationToken = default(CancellationToken))
            => ExecuteWithExtraDelay(action, delayBeforeAction, delayPostAction, cancellationToken);

        /// <inheritdoc />
        public Task Execute(Func<Task> function, int delayBeforeAction, int delayPostAction, CancellationToken cancellationToken = default(CancellationToken))
            => ExecuteWithExtraDelay(function, delayBeforeAction, delayPostAction, cancellationToken);

        /// <inheritdoc />
        public Task Execute(Func<Task> function, Func<int> delayBeforeAction, Func<int> delayPostAction, CancellationToken cancellationToken = default(CancellationToken))
            => ExecuteWithExtraDelay(function, delayBeforeAction, delayPostAction, cancellationToken);

        /// <inheritdoc />
        public Task<TResult> Execute<TResult>(Func<TResult> function, int delayBeforeAction, int delayPostAction, CancellationToken cancellationToken = default(CancellationToken))
            => ExecuteWithExtraDelay(function, delayBeforeAction, delayPostAction, cancellationToken);

        /// <inheritdoc />
        public Task<TResult> Execute<TResult>(Func<TResult> function, Func<int> delayBeforeAction, Func<TResult, int> delayPostAction, CancellationToken cancellationToken = default(CancellationToken))
            => ExecuteWithExtraDelay(function, delayBeforeAction, delayPostAction, cancellationToken);

        /// <inheritdoc />
        public Task<TResult> Execute<TResult>(Func<Task<TResult>> function, int delayBeforeAction, int delayPostAction, CancellationToken cancellationToken = default(CancellationToken))
            => ExecuteWithExtraDelay(function, delayBeforeAction, delayPostAction, cancellationToken);

        /// <inheritdoc />
        public Task<TResult> Execute<TResult>(Func<Task<TResult>> function, Func<int> delayBeforeAction, Func<TResult, int> delayPostAction, CancellationToken cancellationToken = default(CancellationToken))
            => ExecuteWithExtraDelay(function, delayBeforeAction, delayPostAction, cancellationToken);

        /// <summary>
        /// Turns int delays into delegates; each delay is checked on its own, so one side can be
        /// active while the other is null.
        /// </summary>
        async Task ExecuteWithExtraDelay(Action action, int delayBeforeAction, int delayPostAction, CancellationToken cancellationToken)
        {
            var delayBeforeActionFunc = delayBeforeAction > 0 ? () => delayBeforeAction : (Func<int>)null;
            var delayPostActionFunc = delayPostAction > 0 ? () => delayPostAction : (Func<int>)null;

            await ExecuteWithExtraDelay(action, delayBeforeActionFunc, delayPostActionFunc, cancellationToken);
        }

        async Task ExecuteWithExtraDelay(Func<Task> function, int delayBeforeAction, int delayPostAction, CancellationToken cancellationToken)
        {
            var delayBeforeActionFunc = delayBeforeAction > 0 ? () => delayBeforeAction : (Func<int>)null;
            var delayPostActionFunc = delayPostAction > 0 ? () => delayPostAction : (Func<int>)null;

            await ExecuteWithExtraDelay(function, delayBeforeActionFunc, delayPostActionFunc, cancellationToken);
        }

        async Task<TResult> ExecuteWithExtraDelay<TResult>(Func<TResult> function, int delayBeforeAction, int delayPostAction, CancellationToken cancellationToken)
        {
            var delayBeforeActionFunc = delayBeforeAction > 0 ? () => delayBeforeAction : (Func<int>)null;
            // The after-delay delegate takes the result only to match the generic signature; the
            // int form ignores it.
            var delayPostActionFunc = delayPostAction > 0 ? (TResult r) => delayPostAction : (Func<TResult, int>)null;

            return await ExecuteWithExtraDelay(function, delayBeforeActionFunc, delayPostActionFunc, cancellationToken);
        }

        async Task<TResult> ExecuteWithExtraDelay<TResult>(Func<Task<TResult>> function, int delayBeforeAction, int delayPostAction, CancellationToken cancellationToken)
        {
            var delayBeforeActionFunc = delayBeforeAction > 0 ? () => delayBeforeAction : (Func<int>)null;
            var delayPostActionFunc = delayPostAction > 0 ? (TResult r) => delayPostAction : (Func<TResult, int>)null;

            return await ExecuteWithExtraDelay(function, delayBeforeActionFunc, delayPostActionFunc, cancellationToken);
        }

        /// <summary>
        /// Order is fixed: delay before, run the action on the thread pool, then delay after; the
        /// caller's thread is never blocked by the action.
        /// </summary>
        async Task ExecuteWithExtraDelay(Action action, Func<int> delayBeforeActionFunc, Func<int> delayPostActionFunc, CancellationToken cancellationToken)
        {
            try
            {
                // The before-delay is inside the try, so if it throws, for example on
                // cancellation, the after-delay still runs in the catch before the exception is
                // rethrown.
                await AddDelay(delayBeforeActionFunc, cancellationToken);

                // Passing the token to Task.Run means that if it is already cancelled the action
                // never starts and the task ends as cancelled.
                await Task.Run(action, cancellationToken);
                await AddDelay(delayPostActionFunc, cancellationToken);
            }
            catch (Exception)
            {
                // The after-delay runs on every failure path before the rethrow, so callers see
                // the same spacing after errors as after success.
                await AddDelay(delayPostActionFunc, cancellationToken);
                throw;
            }
        }

        async Task ExecuteWithExtraDelay(Func<Task> function, Func<int> delayBeforeActionFunc, Func<int> delayPostActionFunc, CancellationToken cancellationToken)
        {
            try
            {
                await AddDelay(delayBeforeActionFunc, cancellationToken);

                // This Task.Run overload unwraps the task returned by the function, so the await
                // waits for the asynchronous work itself to finish.
                await Task.Run(function, cancellationToken);
                await AddDelay(delayPostActionFunc, cancellationToken);
            }
            catch (Exception)
            {
                await AddDelay(delayPostActionFunc, cancellationToken);
                throw;
            }
        }

        async Task<TResult> ExecuteWithExtraDelay<TResult>(Func<TResult> function, Func<int> delayBeforeActionFunc, Func<TResult, int> delayPostActionFunc, CancellationToken cancellationToken)
        {
            try
            {
                await AddDelay(delayBeforeActionFunc, cancellationToken);

                // The call is wrapped in a lambda so the function runs on the thread pool and its
                // value becomes the awaited result.
                var result = await Task.Run(() => function(), cancellationToken);
                // The after-delay is worked out from the actual result, so a result can lengthen
                // or cancel the wait.
                await AddDelay(delayPostActionFunc, result, cancellationToken);

                return result;
            }
            catch (Exception)
            {
                // The after-delay delegate gets default(TResult) on failure because there is no
                // result to pass.
                await AddDelay(delayPostActionFunc, default(TResult), cancellationToken);

                throw;
            }
        }

        async Task<TResult> ExecuteWithExtraDelay<TResult>(Func<Task<TResult>> function, Func<int> delayBeforeActionFunc, Func<TResult, int> delayPostActionFunc, CancellationToken cancellationToken)
        {
            try
            {
                await AddDelay(delayBeforeActionFunc, cancellationToken);

                // Task.Run unwraps the returned Task<TResult>, so result holds the final value and
                // not a nested task.
                var result = await Task.Run(() => function(), cancellationToken);
                await AddDelay(delayPostActionFunc, result, cancellationToken);

                return result;
            }
            catch (Exception)
            {
                await AddDelay(delayPostActionFunc, default(TResult), cancellationToken);

                throw;
            }
        }

        /// <summary>
        /// A null delegate or a value of zero or less means no wait, so a delegate can skip the
        /// delay at run time by returning 0.
        /// </summary>
        async Task AddDelay(Func<int> getDelay, CancellationToken cancellationToken)
        {
            if (getDelay != null)
            {
                // The delegate is called once per delay, right when that delay is due, not when
                // the executor is called.
                var delay = getDelay();

                if (delay > 0)
                {
                    await NodaTime.CurrentClock.TimeService.AsyncDelay(delay, cancellationToken);
                }
            }
        }

        /// <summary>
        /// Same rule as the non-generic AddDelay, except the delay is worked out from the work's
        /// result or from its default value.
        /// </summary>
        async Task AddDelay<TResult>(Func<TResult, int> getDelay, TResult result, CancellationToken cancellationToken)
        {
            if (getDelay != null)
            {
                var delay = getDelay(result);

                // A non-positive value from the delegate skips the time service completely, so no
                // zero-length wait is started.
                if (delay > 0)
                {
                    await NodaTime.CurrentClock.TimeService.AsyncDelay(delay, cancellationToken);
                }
            }
        }
    }
}
