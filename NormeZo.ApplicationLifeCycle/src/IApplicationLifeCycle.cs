using System;
namespace NormeZo.Application.LifeCycle
{
	/// <summary>
	/// Application lifecycle identify ower app state. It informes you when app is resuming, sleeping or staring. 
	/// </summary>
	public interface IApplicationLifeCycle
	{
		/// <summary>
		/// Called when app starts
		/// </summary>
		event Action<EventArgs> OnAppStart;

		/// <summary>
		/// Called when application is resuming with the amount of time slept.
		/// </summary>
		event Action<long,EventArgs> OnAppResume;

		/// <summary>
		/// Called when application is going to sleep with the amount of time active
		/// </summary>
		event Action<long> OnAppSleep;
	}
}
