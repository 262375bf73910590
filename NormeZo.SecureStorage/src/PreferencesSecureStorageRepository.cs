/*
 * Persists EncryptedData in a private Android SharedPreferences file named after the app package
 * plus ".AesSecureStorage". Each logical key becomes two entries: the MD5 hex of the key holds the
 * Base64 ciphertext, and the MD5 hex of the key with "_iv" appended holds the Base64 IV. Every
 * operation opens the preferences afresh and writes through an editor with Commit.
 */
using System;
using Android.App;
using Android.Content;
using NormeZo.LoggerFacade;
using NormeZo.SecureStorage.Cryptography;
using NormeZo.SecureStorage.Utils;

namespace NormeZo.SecureStorage
{
    public class PreferencesSecureStorageRepository : ISecureStorageRepository
    {
        private const string IV_KEY_FORMAT = "{0}_iv";
        private Context AppContext => Application.Context;
        private string SecurePreferenceName => AppContext.PackageName + ".AesSecureStorage";

        public bool Contains(string key)
        {
            using (var sharedPref = GetSharedPreferences())
            {
                // A key counts as present only when both its ciphertext entry and its IV entry
                // exist.
                return sharedPref.Contains(MD5Utils.GetMD5Hash(key))
                    && sharedPref.Contains(GetMD5HashForIV(key));
            }
        }

        public EncryptedData GetValue(string key)
        {
            string valueBase64;
            string ivBase64;

            using (var sharedPref = GetSharedPreferences())
            {
                valueBase64 = sharedPref.GetString(MD5Utils.GetMD5Hash(key), null);
                ivBase64 = sharedPref.GetString(GetMD5HashForIV(key), null);
            }

            // If either entry is missing or empty, the result is null rather than a partial
            // EncryptedData; malformed Base64 would throw FormatException from the conversion
            // below.
            if (string.IsNullOrEmpty(valueBase64) || string.IsNullOrEmpty(ivBase64))
            {
                return null;
            }

            var valueBytes = Convert.FromBase64String(valueBase64);
            var ivBytes = Convert.FromBase64String(ivBase64);

            return new EncryptedData(valueBytes, ivBytes);
        }

        public void SetValue(string key, EncryptedData value)
        {
            using (var sharedPref = GetSharedPreferences())
            using (var sharedPrefEditor = sharedPref.Edit())
            {
                var base64Value = Convert.ToBase64String(value.Data);
                sharedPrefEditor.PutString(MD5Utils.GetMD5Hash(key), base64Value);

                var base64Iv = Convert.ToBase64String(value.InitialisationVector);
                sharedPrefEditor.PutString(GetMD5HashForIV(key), base64Iv);

                // Both entries are written through one editor so they are committed together, and
                // Commit stores them synchronously.
                sharedPrefEditor.Commit();
            }
        }

        public bool Delete(string key)
        {
            using (var sharedPref = GetSharedPreferences())
            {
                var md5Key = MD5Utils.GetMD5Hash(key);
                var md5KeyIv = GetMD5HashForIV(key);

                // Presence is judged by the ciphertext entry alone; when it exists, both entries
                // are removed together.
                if (sharedPref.Contains(md5Key))
                {
                    using (var sharedPrefEditor = sharedPref.Edit())
                    {
                        sharedPrefEditor.Remove(md5Key);
                        sharedPrefEditor.Remove(md5KeyIv);
                        sharedPrefEditor.Commit();

                        return true;
                    }
                }
            }

            return true;
        }

        public void Clear()
        {
            using (var sharedPref = GetSharedPreferences())
            using (var sharedPrefEditor = sharedPref.Edit())
            {
                // Removes every entry in this one preferences file; other preference files are
                // untouched.
                sharedPrefEditor.Clear();
                sharedPrefEditor.Commit();
            }
        }

        private ISharedPreferences GetSharedPreferences()
        {
            return AppContext.GetSharedPreferences(SecurePreferenceName, FileCreationMode.Private);
        }

        private string GetMD5HashForIV(string key)
        {
            // For key "token" this hashes "token_iv", giving the IV entry a different name from
            // the ciphertext entry of the same key.
            return MD5Utils.GetMD5Hash(string.Format(IV_KEY_FORMAT, key));
        }
    }
}
