using System;
using System.Threading.Tasks;

namespace NormeZo.Time.Timer
{
	/// <summary>
	/// A one-shot timer: Start runs the action once after the delay; starting again replaces
	/// the pending run.
	/// </summary>
	public interface ITimer : IDisposable
	{
		void Start(TimeSpan delay, Func<Task> action);

		void Cancel();
	}
}
