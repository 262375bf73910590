using System;
using System.Threading;
using System.Threading.Tasks;

namespace SeldeTo.Core.Services.Tasks
{
	/// <summary>
	/// Defines a service that has the possibility to queue one and more tasks asynchronously.
	/// 
	/// Use case: if need to cancel an asynchronous calls list with CancellationToken if a Task (or a feature or an action) is cancelled.
	/// </summary>
	public interface ITaskScheduler
	{
		/// <summary>
		/// Return if the task queue is running
		/// </summary>
		event Action<bool> OnRunningStateChanged;

		/// <summary>
		/// Queue the task to the list. If the task list is not running, the task is execute immediatly. 
		/// </summary>
		/// <param name="task">The task that returns response</param>
		/// <param name="tokenSource">Allow to cancel a the requests queue</param>
		void QueueTask(Func<Task> task, CancellationTokenSource tokenSource);

		/// <summary>
		/// Cancel all the queued response listener. The status running is set to false on the next request.
		/// </summary>
		void CancelAllTasks();
	}
}
