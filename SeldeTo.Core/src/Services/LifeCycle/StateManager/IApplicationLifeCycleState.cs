using System.Threading.Tasks;

namespace SeldeTo.Core.Services.LifeCycle.StateManager
{
	/// <summary>
	/// Declares an object that represents a state in a state manager.
	/// </summary>
	public interface IApplicationLifeCycleState
	{
		/// <summary>
		/// Called before OnAppxxx
		/// </summary>
		void OnEnter();

		/// <summary>
		/// Called after OnAppxxxx
		/// </summary>
		void OnExit();

		/// <summary>
		/// Called when Life cycle event is called.
		/// </summary>
		Task OnAppStart();

		/// <summary>
		/// Called when Life cycle event is called.
		/// </summary>
		Task OnAppResume(long sleepTime);

		/// <summary>
		/// Called when Life cycle event is called.
		/// </summary>
		Task OnAppSleep(long sleepTime);
	}
}
