/*
 * Keeps at most one pending action per timer. A lock guards the token source, and both Start and
 * Cancel cancel the previous run before they replace or clear it.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Time.NodaTime;

namespace NormeZo.Time.Timer
{
	/// <summary>
	/// Waits with CurrentClock.TimeService, then runs the action on the thread pool.
	/// </summary>
	public class PclTimer : ITimer
	{
		private readonly object _lock = new object();
		private CancellationTokenSource _cts;

		public void Start(TimeSpan delay, Func<Task> action)
		{
			CancellationToken token;
			lock (_lock)
			{
				_cts?.Cancel();
				_cts = new CancellationTokenSource();
				token = _cts.Token;
			}
			// Not awaited, so Start returns at once.
			_ = Run(delay, action, token);
		}

		public void Cancel()
		{
			lock (_lock)
			{
				_cts?.Cancel();
				_cts = null;
			}
		}

		public void Dispose()
		{
			Cancel();
		}

		private static async Task Run(TimeSpan delay, Func<Task> action, CancellationToken token)
		{
			// Only whole milliseconds are kept (1.9 ms gives 1). Once the token is cancelled, the
			// wait ends cancelled and the action is skipped.
			await CurrentClock.TimeService.AsyncDelay((int)delay.TotalMilliseconds, token).ConfigureAwait(false);
			await action().ConfigureAwait(false);
		}
	}
}
