/*
 * Session contract shared by the Brasabex and Valteren managers. It covers user and session
 * events, validity checks, restore at start, connect, logout, lock, reset and disconnection
 * prompts.
 */
using prinevio.Sources.Model.User;
using SeldeTo.Connect.Services;
using System;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.Session
{
	public interface IInnerSessionManager
	{
        /// <summary>
        /// Events use Action delegates rather than EventHandler, so handlers receive no sender.
        /// </summary>
        event Action<IPeUser> UserDataChanged;
		
		event Action SessionExpired;

		event Action LoginSucceeded;

		IPeUser CurrentUser { get; }

		bool IsSessionValid();

		Task CheckSession();

		Task RestoreSessionAtApplicationStart();

		Task<ConnectionResult> Connect(Func<ConnectionResult, Task> endConnectionHandler = null);

		Task Logout();

		Task LockSession();
		
		void ForceResetUser();

        Task<bool> AskUserDisconnectDuringChangeUser();
		
		Task<bool> AskUserDisconnection();
    }
}
