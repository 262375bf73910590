/*
 * Extends the connection executor with session locking. LockSession reports success or failure,
 * and an event is raised when a lock is requested.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Connect;

namespace prinevio.Sources.Services.LoginValteren
{
    public enum SessionLockResult
    {
        Success,
        Failure
    }                                 
    
    public interface IValterenConnectionExecutor : IConnectionExecutor
    {
        event EventHandler LockSessionRequested;
        Task<SessionLockResult> LockSession();
    }
}
