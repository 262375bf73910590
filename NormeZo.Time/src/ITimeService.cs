using System.Threading;
using System.Threading.Tasks;

namespace NormeZo.Time
{
	public interface ITimeService
	{
		/// <summary>
		/// Completes after the given milliseconds; cancelled when the token is.
		/// </summary>
		Task AsyncDelay(int milliseconds, CancellationToken cancellationToken = default(CancellationToken));
	}
}
