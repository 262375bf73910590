using System;

namespace SeldeTo.Core.Services.LifeCycle
{
	/// <summary>
	/// Defines events that can be filtered
	/// </summary>
	public interface IFilteredApplicationLifeCycle : IApplicationLifeCycle
	{
		/// <summary>
		/// Raw counterparts of the base events, raised without filtering.
		/// </summary>
		event Action OnAppStartUnfiltered;
		event Action<long> OnAppResumeUnfiltered;
		event Action<long> OnAppSleepUnfiltered;
	}
}
