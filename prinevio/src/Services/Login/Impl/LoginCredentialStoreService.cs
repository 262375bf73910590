/*
 * Keeps the remembered login id and two login-related flags in the platform settings store under
 * fixed keys; the id passes through IEncrypterService before writing and after reading.
 */
using Plugin.Settings.Abstractions;
using prinevio.Sources.Services.Encrypter;
using System;

namespace prinevio.Sources.Services.Login.Impl
{
    public class LoginCredentialStoreService : ILoginCredentialStoreService
    {
        private readonly ISettings _settings;
        private readonly IEncrypterService _encrypterService;

        /// <summary>
        /// Renaming any of these keys orphans values already saved under the old name, which then
        /// read back as their defaults.
        /// </summary>
        private const String LOGIN_ID_STORED_KEY = "loginIdStoredValue";
        private const String IS_LOGIN_MUST_BE_STORED_KEY = "isLoginMustBeStored";
        private const String IS_SAVE_LOGIN_AUTHORIZED_KEY = "isSaveLoginAuthorized";

        public LoginCredentialStoreService(ISettings settings, IEncrypterService encrypterService)
        {
            _settings = settings;
            _encrypterService = encrypterService;
        }

        public void StoreLoginId(string loginId)
        {
            var encryptedLoginId = _encrypterService.Encrypt(loginId);

            _settings.AddOrUpdateValue(LOGIN_ID_STORED_KEY, encryptedLoginId);
        }

        public String GetLoginId()
        {
            var storedLoginId = _settings.GetValueOrDefault<String>(LOGIN_ID_STORED_KEY, null);

            // If not null, it should be encrypted => Decrypt and return it
            return !String.IsNullOrEmpty(storedLoginId) ? _encrypterService.Decrypt(storedLoginId) : null;
        }

        public void ResetLoginId()
        {
            // Stores an empty string instead of removing the key; GetLoginId treats empty like
            // missing and returns null.
            _settings.AddOrUpdateValue(LOGIN_ID_STORED_KEY, "");
        }

        public void StoreLoginMustBeStored(bool loginMustBeStored)
        {
            _settings.AddOrUpdateValue(IS_LOGIN_MUST_BE_STORED_KEY, loginMustBeStored);
        }

        public bool IsLoginMustBeStored()
        {
            return _settings.GetValueOrDefault(IS_LOGIN_MUST_BE_STORED_KEY, false);
        }

        public void StoreSaveLoginAuthorized(bool isSaveLoginAuthorized)
        {
            // Saved as the text "True" or "False"; reading it back as a string lets an unset key
            // map to null rather than false.
            _settings.AddOrUpdateValue(IS_SAVE_LOGIN_AUTHORIZED_KEY, isSaveLoginAuthorized.ToString());
        }

        public bool? IsSaveLoginAuthorized()
        {
            var isSaveLoginAuthorizedStored = _settings.GetValueOrDefault<String>(IS_SAVE_LOGIN_AUTHORIZED_KEY, null);

            // Three outcomes: a missing or empty value gives null, "True" or "False" parse in any
            // letter case, and any other text makes Boolean.Parse throw FormatException.
            return String.IsNullOrEmpty(isSaveLoginAuthorizedStored) ? (bool?)null : Boolean.Parse(isSaveLoginAuthorizedStored);
        }
    }
}
