/*
 * Identifies a platform configuration by a read-only string ID.
 */
namespace SeldeTo.Core.Services.Platform
{
	public interface IPlatformConfiguration
	{
		string ID { get; }
	}
}
