using System;

namespace SeldeTo.Core.Services.LifeCycle
{
	/// <summary>
	/// Declares dates that can be used later in states of the state manager.
	/// </summary>
	public interface IBareApplicationLifeCycle : IApplicationLifeCycle
	{
		/// <summary>
		/// Date when app was resumed lastly.
		/// </summary>
		DateTime LastResumeDate { get; }

		/// <summary>
		/// Date when app was started.
		/// </summary>
		DateTime LastStartDate { get; }

		/// <summary>
		/// Date when app was sleeping lastly.
		/// </summary>
		DateTime LastSleepDate { get; }
	}
}
