/*
 * Adapts the secure storage service to the key-value repository contract so serialized models can
 * be kept in secure storage; each member forwards to the matching service call with no extra
 * logic.
 */
using NormeZo.SecureStorage;

namespace NormeZo.VersionManager.Repositories
{
	public class SecureStorageRepositoryAdapter : IKeyValueRepository
	{
		readonly ISecureStorageService _secureStorage;

		public SecureStorageRepositoryAdapter(ISecureStorageService secureStorage)
		{
			_secureStorage = secureStorage;
		}

		public bool Contains(string key)
		{
			return _secureStorage.HasKey(key);
		}

		public string GetValue(string key, string defaultValue)
		{
			return _secureStorage.GetValue(key, defaultValue);
		}

		public void Remove(string key)
		{
			_secureStorage.DeleteKey(key);
		}

		public void SetValue(string key, string newValue)
		{
			_secureStorage.SetValue(key, newValue);
		}
	}
}
