using System.Threading.Tasks;

namespace SeldeTo.Core.Services.Version
{
	/// <summary>
	/// Defines a service able to provide minimum and last version values for the application
	/// on the actual platform (Android/iOS).
	/// </summary>
	public interface IAppVersionBoundsProvider
	{
		/// <summary>
		/// Gives the minimum and last version for the running platform, usually from remote
		/// settings.
		/// </summary>
		Task<AppVersionBounds> GetAppVersionBounds();
	}
}
