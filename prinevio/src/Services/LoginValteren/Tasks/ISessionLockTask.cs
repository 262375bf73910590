/*
 * Declares a single asynchronous session lock. SessionLockResult resolves from the enclosing
 * LoginValteren namespace without a using directive.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Services.LoginValteren.Tasks
{
    public interface ISessionLockTask
    {
        Task<SessionLockResult> LockSession();
    }
}
