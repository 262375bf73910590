/*
 * Exposes the current platform configuration as read-only.
 */
namespace SeldeTo.Core.Services.Platform
{
	public interface IPlatformConfigurationProvider
	{
		IPlatformConfiguration CurrentConfig { get; }
	}
}
