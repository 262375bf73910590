// Stand-in phone class for NormeZo.SecureStorage's AndroidKeyStoreSecureStorage (the library's own Android key-store
// storage, used below Android API 23; absent from the sources, named by CrossSecureStorageServices
// and AndroidSecureStorageService). The phone's key store is the private preferences
// "AndroidKeyStoreSecureStorage" (StandIns.SharedPreferences, in the phone's data folder). The
// stand-in phone runs API 23 or later, so CrossSecureStorageServices doesn't choose it.
using System.Collections.Generic;
using Plugin.SecureStorage.Abstractions;

namespace NormeZo.SecureStorage.KeyStore
{
    public class AndroidKeyStoreSecureStorage : ISecureStorage
    {
        private readonly StandIns.SharedPreferences _preferences = new StandIns.SharedPreferences("AndroidKeyStoreSecureStorage");

        public string GetValue(string key, string defaultValue = null)
        {
            return _preferences.GetString(key, defaultValue);
        }

        public bool SetValue(string key, string value)
        {
            _preferences.PutStrings(new Dictionary<string, string> { [key] = value });
            return true;
        }

        public bool DeleteKey(string key)
        {
            if (!_preferences.Contains(key))
            {
                return false;
            }
            _preferences.Remove(key);
            return true;
        }

        public bool HasKey(string key)
        {
            return _preferences.Contains(key);
        }

        public bool Clear()
        {
            _preferences.Clear();
            return true;
        }
    }
}
