using System;

namespace SeldeTo.Core.Services.LifeCycle
{
	/// <summary>
	/// Defines application life cycle events
	/// </summary>
	public interface IApplicationLifeCycle
	{
		/// <summary>
		/// Start carries no value; resume and sleep carry a sleep time as a long.
		/// </summary>
		event Action OnAppStart;
		event Action<long> OnAppResume;
		event Action<long> OnAppSleep;
	}
}
