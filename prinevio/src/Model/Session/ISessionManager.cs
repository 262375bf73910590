/*
 * Top-level session contract. It repeats every IInnerSessionManager member without deriving from
 * it and adds IsRestoringSession, so an implementer is not an IInnerSessionManager by type.
 */
using prinevio.Sources.Model.User;
using SeldeTo.Connect.Services;
using System;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.Session
{
	public interface ISessionManager
	{
        event Action<IPeUser> UserDataChanged;

		event Action SessionExpired;

		event Action LoginSucceeded;

		bool IsSessionValid();

		Task CheckSession();

		bool IsRestoringSession();

		Task RestoreSessionAtApplicationStart();

		IPeUser CurrentUser { get; }

		/// <summary>
		/// endConnectionHandler defaults to null. Its Func&lt;ConnectionResult, Task&gt; shape lets
		/// it be awaited with the connection result.
		/// </summary>
		Task<ConnectionResult> Connect(Func<ConnectionResult, Task> endConnectionHandler = null);

		Task Logout();

		Task LockSession();

		void ForceResetUser();

		Task<bool> AskUserDisconnection();

        Task<bool> AskUserDisconnectDuringChangeUser();
    }
}
