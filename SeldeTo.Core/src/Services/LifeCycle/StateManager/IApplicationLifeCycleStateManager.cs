using System;

namespace SeldeTo.Core.Services.LifeCycle.StateManager
{
	/// <summary>
	/// Declares an object of the state design pattern.
	/// The purpose is to manage the state of the application regarding to its life cycle.
	/// By default, the state manager is register to <see cref="IFilteredApplicationLifeCycle"/> object.
	/// </summary>
	public interface IApplicationLifeCycleStateManager
	{
		/// <summary>
		/// The state whose handlers currently receive the delegated life cycle events.
		/// </summary>
		IApplicationLifeCycleState CurrentState { get; }

		/// <summary>
		/// Makes the transition from current state to next state.
		/// The transition only occurred if the <see cref="currentStateType"/> differs from state manager <see cref="CurrentState"/>.
		/// If <see cref="currentStateType"/> is null, the current state is not verified.
		/// For safety, the state manager should be called only on app foreground/background.
		/// </summary>
		/// <param name="currentStateType">the new state type (verified if not null).</param>
		/// <param name="nextStateType">the next state type.</param>
		void GoToState(Type currentStateType, Type nextStateType);

		/// <summary>
		/// Register the state into the state manager.
		/// </summary>
		/// <param name="state"></param>
		void Register(IApplicationLifeCycleState state);

		/// <summary>
		/// Delegate life cycle event OnAppStart
		/// </summary>
		void OnAppStart();

		/// <summary>
		/// Delegate life cycle event OnAppResume
		/// </summary>
		/// <param name="sleepTime"></param>
		void OnAppResume(long sleepTime);

		/// <summary>
		/// Delegate life cycle event OnAppSleep
		/// </summary>
		/// <param name="sleepTime"></param>
		void OnAppSleep(long sleepTime);
	}
}
