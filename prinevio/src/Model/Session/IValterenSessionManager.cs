/*
 * Inner session manager variant adding a connection-change event, an unmanaged-user event, an
 * async user data load returning UserRefreshResult, and a unique id.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.User.Enum;

namespace prinevio.Sources.Model.Session
{
	public interface IValterenSessionManager : IInnerSessionManager
    {
		event EventHandler<ConnectionChangedEventArgs> ConnectionChanged;

		event EventHandler UnmanagedUserDetected;
		
		Task<UserRefreshResult> LoadUserData();

        string CurrentValterenUniqueId { get; }
    }
}
