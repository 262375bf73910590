/*
 * Checks that starting a timer again drops the run already scheduled, and that Cancel stops a
 * scheduled run.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using NormeZo.Time.Timer;
using Xunit;

namespace prinevio.Tests.Time
{
	public class PclTimerTests
	{
		[Fact]
		public async Task RestartReplacesThePendingRunAndCancelStopsIt()
		{
			var timer = new PclTimerFactory().Create();
			var runs = 0;
			Func<Task> action = () => { Interlocked.Increment(ref runs); return Task.CompletedTask; };

			timer.Start(TimeSpan.FromMilliseconds(100), action);
			// The second Start within the 100 ms window replaces the first, so 400 ms later there
			// has been exactly one run.
			timer.Start(TimeSpan.FromMilliseconds(100), action);
			await Task.Delay(400);
			Assert.Equal(1, runs);

			timer.Start(TimeSpan.FromMilliseconds(100), action);
			timer.Cancel();
			await Task.Delay(400);
			Assert.Equal(1, runs);
		}
	}
}
