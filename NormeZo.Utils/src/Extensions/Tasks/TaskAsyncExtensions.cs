/*
 * Chains an asynchronous continuation after a task. Each Then overload awaits the source task and
 * then awaits the continuation, passing along the source's result where it has one and returning
 * the continuation's result where that is typed. An exception from the source task propagates out
 * of its await, so the continuation is not run.
 */
using System;
using System.Threading.Tasks;

namespace NormeZo.Utils.Extensions.Tasks
{
	[Obsolete("These are legacy code, you don't need it")]
	public static class TaskAsyncExtensions
	{
		[Obsolete("You don't need it, use ContinueWith() for continuations")]
		public static async Task Then(this Task task, Func<Task> continuation)
		{
			await task;
			await continuation();
		}

		[Obsolete("You don't need it, use ContinueWith() for continuations")]
		public static async Task<TNewResult> Then<TNewResult>(this Task task, Func<Task<TNewResult>> continuation)
		{
			await task;
			return await continuation();
		}

		[Obsolete("You don't need it, use ContinueWith() for continuations")]
		public static async Task Then<TResult>(this Task<TResult> task, Func<TResult, Task> continuation)
		{
			var result = await task;
			await continuation(result);
		}

		[Obsolete("You don't need it, use ContinueWith() for continuations")]
		public static async Task<TNewResult> Then<TResult, TNewResult>(this Task<TResult> task, Func<TResult, Task<TNewResult>> continuation)
		{
			var result = await task;
			return await continuation(result);
		}
	}
}
