/*
 * Fetches a version check status asynchronously. A flag that defaults to false limits the check to
 * the minimum version.
 */
using System.Threading.Tasks;

namespace SeldeTo.Core.Services.Version
{
    public interface IApplicationVersionCheckProvider
    {
        Task<VersionCheckStatusData> GetVersionCheckStatus(bool checkOnlyMinVerson = false);
    }
}
