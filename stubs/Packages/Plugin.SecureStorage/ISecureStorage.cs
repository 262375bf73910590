// Stand-in for sameerIOTApps.Plugin.SecureStorage: the key/value store interface the project calls.
namespace Plugin.SecureStorage.Abstractions
{
	public interface ISecureStorage
	{
		string GetValue(string key, string defaultValue = null);

		bool SetValue(string key, string value);

		bool DeleteKey(string key);

		bool HasKey(string key);
	}
}
