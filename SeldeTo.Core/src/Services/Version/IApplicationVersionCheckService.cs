/*
 * Checks the app version and returns a VersionCheckStatus; checkOnlyMinVerson defaults to false.
 */
using SeldeTo.Core.Services.Version.Enum;
using System.Threading.Tasks;

namespace SeldeTo.Core.Services.Version
{
	public interface IApplicationVersionCheckService
	{
		Task<VersionCheckStatus> Check(bool checkOnlyMinVerson = false);
	}
}
