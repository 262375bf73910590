using System;

namespace NormeZo.Application.LifeCycle
{
	/// <summary>
	/// Contains app resumed informations
	/// </summary>
	public class AppResumeEventArgs : EventArgs
	{
		/// <summary>
		/// sleepTime is in milliseconds, and 0 when no prior sleep was recorded.
		/// </summary>
		public AppResumeEventArgs(long sleepTime)
		{
			SleepTime = sleepTime;
		}

		/// <summary>
		/// Sleep time in milliseconds
		/// </summary>
		/// <value>The sleep time.</value>
		public long SleepTime { get; }
	}
}
