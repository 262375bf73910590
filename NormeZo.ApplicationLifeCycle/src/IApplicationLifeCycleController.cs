using System;

namespace NormeZo.Application.LifeCycle
{
	/// <summary>
	/// Notify you app lifecycle. Do not use it from outside your Core / SharedApp. Use (IApplicationLifeCycle) instead.
	/// </summary>
	public interface IApplicationLifeCycleController
	{
		/// <summary>
		/// Notify the app that it has started
		/// </summary>
		void NotifyAppStart(EventArgs evt = null);

		/// <summary>
		/// Notify the app is resuming from sleep
		/// </summary>
		void NotifyAppResume(EventArgs evt = null);

		/// <summary>
		/// Notify the app is going to sleep
		/// </summary>
		void NotifyAppSleep();
	}
}
