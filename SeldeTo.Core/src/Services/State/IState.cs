namespace SeldeTo.Core.Services.State
{
	/// <summary>
	/// Declares methods that can be used to persist enter and exit state for 
	/// ViewModel or any other object.
	/// </summary>
	public interface IState
	{
		/// <summary>
		/// Called when the owner becomes active.
		/// </summary>
		void OnEnter();

		/// <summary>
		/// Called when the owner stops being active.
		/// </summary>
		void OnExit();
	}
}
