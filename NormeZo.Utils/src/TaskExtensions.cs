/*
 * Marks a task as deliberately not awaited; the empty body does nothing with the task.
 */
using System;
using System.Threading.Tasks;

namespace NormeZo.Utils
{
	public static class TaskExtensions
	{
		[Obsolete("This method is deprecated, see NormeZo.CrossDevice.MainThread.Enqueue() if you need to schedule a task on the main thread, or Task.Run() for executing in parallel")]
		public static void DoNotAwait(this Task task)
		{
		}
	}
}
