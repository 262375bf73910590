/*
 * Implements the delay with Task.Delay, so a cancelled token ends the wait with a cancelled task.
 */
using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Time.Services
{
	public class TimeService : ITimeService
	{
		public Task AsyncDelay(int milliseconds, CancellationToken cancellationToken = default(CancellationToken))
		{
			return Task.Delay(milliseconds, cancellationToken);
		}
	}
}
