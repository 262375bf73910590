/*
 * Declares lookup of a UUID string by a caller-supplied key.
 */
namespace SeldeTo.Core.Services.Identifiers
{
	public interface IUUIDService
	{
		string GetUUID(string key);
	}
}
