using System;

namespace NormeZo.Application.LifeCycle
{

	/// <summary>
	/// Extend application lifecycle to have unfiltered coherent events
	/// </summary>
	public interface IFilteredApplicationLifeCycle : IApplicationLifeCycle
	{
		/// <summary>
		/// Called when app starts
		/// </summary>
		event Action<EventArgs> OnAppStartUnfiltered;
		/// <summary>
		/// Called when application is resuming with the amount of time slept.
		/// </summary>
		event Action<long, EventArgs> OnAppResumeUnfiltered;
		/// <summary>
		/// Called when application is going to sleep with the amount of time active
		/// </summary>
		event Action<long> OnAppSleepUnfiltered;
	}
}
