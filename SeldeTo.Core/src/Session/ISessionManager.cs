using SeldeTo.Core.Enum;
using SeldeTo.Core.Model;
using System;
using System.Threading.Tasks;

namespace SeldeTo.Core.Session
{
	/// <summary>
	/// Session manager is used to manage the attributed user (may be anonymous or identified user).
	/// If set, the user is log in.
	/// If not set, the user is anonymous
	/// </summary>
	public interface ISessionManager<T> where T : ICoreUser
	{
		/// <summary>
		/// Raised with the new user on login and, after logout, with no user.
		/// </summary>
		event Action<T> OnUserLoginChanged;
		/// <summary>
		/// Raised when the session timeout elapses.
		/// </summary>
		event Action OnSessionExpired;

		/// <summary>
		/// Defines a user session timeout (in seconds).
		/// </summary>
		int TimeoutSeconds { get; set; }

		/// <summary>
		/// Indicates if the user session is valid or expired.
		/// </summary>
		bool IsSessionValid();

		/// <summary>
		/// Check if the session is valid.
		/// </summary>
		void CheckSession();

		/// <summary>
		/// Resets the session timeout to now, in invalidating existing timeout if existing.
		/// </summary>
		void ResetSessionTime();

		/// <summary>
		/// Null when the user is anonymous.
		/// </summary>
		T CurrentUser { get; }

		/// <summary>
		/// Reports the outcome as a state instead of throwing on a refused login.
		/// </summary>
		Task<LoginStateEnum> Login(ILoginCredentials credentials);

		/// <summary>
		/// Clears the user so the session becomes anonymous.
		/// </summary>
		void Logout();

		/// <summary>
		/// Resets the current user information.
		/// </summary>
		void ForceResetUser();
	}
}
