/*
 * A minimal string key-value store through which model and version data are persisted.
 */
using NormeZo.SecureStorage;

namespace NormeZo.VersionManager.Repositories
{
	public interface IKeyValueRepository
	{
		bool Contains(string key);

		string GetValue(string key, string defaultValue);
		void SetValue(string key, string newValue);
		void Remove(string key);
	}
}
