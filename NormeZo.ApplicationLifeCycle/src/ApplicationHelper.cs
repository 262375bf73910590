/*
 * Runs an action that takes the user out of the app and returns a task that completes on the next
 * resume reported by the injected lifecycle. One TaskCompletionSource is shared across calls. A
 * caller arriving while it is still pending gets the same task, and its own action is not run. The
 * resume handler unsubscribes itself and then completes the task.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace NormeZo.Application.LifeCycle
{
	public class ApplicationHelper
	{
		private readonly IApplicationLifeCycle _applicationLifeCycle;
		private TaskCompletionSource<object> _openTaskCompletionSource;
		private readonly object _lock = new object();

		public ApplicationHelper(IApplicationLifeCycle applicationLifeCycle)
		{
			this._applicationLifeCycle = applicationLifeCycle;
		}

		public Task ExecuteOutsideAndWaitToResume(Action action)
		{
			if(_openTaskCompletionSource != null && !_openTaskCompletionSource.Task.IsCompleted)
			{
				return _openTaskCompletionSource.Task;
			}

			lock(_lock)
			{
				// Checked again under the lock so that two concurrent callers cannot each create a
				// source and subscribe twice.
				if(_openTaskCompletionSource != null && !_openTaskCompletionSource.Task.IsCompleted)
				{
					return _openTaskCompletionSource.Task;
				}
				_openTaskCompletionSource = new TaskCompletionSource<object>();
				
				_applicationLifeCycle.OnAppResume += OnAppResumeAfterSettingsOpening;
			}
			
			
			action.Invoke();
			return _openTaskCompletionSource.Task;
		}

		/// <summary>
		/// Completes on the next resume, e.g. after the settings were opened.
		/// </summary>
		public Task WaitForIncomingAppFocus()
		{
			return ExecuteOutsideAndWaitToResume(() => { });
		}

		/// <summary>
		/// Completes once the action has run on the UI thread.
		/// </summary>
		public Task RunOnUiThread(Action action)
		{
			return Device.InvokeOnMainThreadAsync(action);
		}

		private void OnAppResumeAfterSettingsOpening(long resumeDate, EventArgs evt)
		{
			_applicationLifeCycle.OnAppResume -= OnAppResumeAfterSettingsOpening;
			_openTaskCompletionSource.TrySetResult(null);
		}
	}
}
