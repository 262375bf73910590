using System;

namespace NormeZo.Application.LifeCycle
{
	/// <summary>
	/// Contains app sleeped informations
	/// </summary>
	public class AppSleepEventArgs : EventArgs
	{
		/// <summary>
		/// activeTime is in milliseconds, and 0 when no prior start or resume was recorded.
		/// </summary>
		public AppSleepEventArgs(long activeTime)
		{
			ActiveTime = activeTime;
		}

		/// <summary>
		/// Active time in milliseconds
		/// </summary>
		/// <value>The active time.</value>
		public long ActiveTime { get; }
	}
}
