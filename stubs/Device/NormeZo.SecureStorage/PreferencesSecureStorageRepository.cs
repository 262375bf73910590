// Stand-in phone class for NormeZo.SecureStorage's Android PreferencesSecureStorageRepository: the same class, name
// and namespace, doing its work on this machine. As on Android, each entry is two Base64 strings,
// ciphertext and IV, stored under the MD5 hex of the key and of "{key}_iv" in the private
// preferences "AesSecureStorage" (StandIns.SharedPreferences, in the phone's data folder).
using System;
using System.Collections.Generic;
using NormeZo.SecureStorage.Cryptography;
using NormeZo.SecureStorage.Utils;

namespace NormeZo.SecureStorage
{
    public class PreferencesSecureStorageRepository : ISecureStorageRepository
    {
        private const string IV_KEY_FORMAT = "{0}_iv";
        private readonly StandIns.SharedPreferences _preferences = new StandIns.SharedPreferences("AesSecureStorage");

        public bool Contains(string key)
        {
            return _preferences.Contains(MD5Utils.GetMD5Hash(key))
                && _preferences.Contains(GetMD5HashForIV(key));
        }

        public EncryptedData GetValue(string key)
        {
            var valueBase64 = _preferences.GetString(MD5Utils.GetMD5Hash(key), null);
            var ivBase64 = _preferences.GetString(GetMD5HashForIV(key), null);

            if (string.IsNullOrEmpty(valueBase64) || string.IsNullOrEmpty(ivBase64))
            {
                return null;
            }

            return new EncryptedData(Convert.FromBase64String(valueBase64), Convert.FromBase64String(ivBase64));
        }

        public void SetValue(string key, EncryptedData value)
        {
            // Value and IV are written together, as in one Android commit.
            _preferences.PutStrings(new Dictionary<string, string>
            {
                [MD5Utils.GetMD5Hash(key)] = Convert.ToBase64String(value.Data),
                [GetMD5HashForIV(key)] = Convert.ToBase64String(value.InitialisationVector),
            });
        }

        public bool Delete(string key)
        {
            var md5Key = MD5Utils.GetMD5Hash(key);
            if (_preferences.Contains(md5Key))
            {
                _preferences.Remove(md5Key, GetMD5HashForIV(key));
                return true;
            }

            return true;
        }

        public void Clear()
        {
            _preferences.Clear();
        }

        private string GetMD5HashForIV(string key)
        {
            return MD5Utils.GetMD5Hash(string.Format(IV_KEY_FORMAT, key));
        }
    }
}
