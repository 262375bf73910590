/*
 * Stores the chosen local auth mode and the session UID it is bound to in secure storage. The mode
 * is stored by its enum name and parsed back. The load methods return null for a missing key, a
 * null value or a storage exception, which is logged. The save methods and Clear let exceptions
 * through.
 */
using System;
using NormeZo.SecureStorage;
using ILogger = NormeZo.LoggerFacade.ILogger;

namespace prinevio.Sources.Services.Auth
{
    public class SecureLocalAuthRepositoryService : ILocalAuthRepositoryService
    {
        public const string STORAGE_LOCAL_AUTH_MODE_KEY = "localAuthMode";
        public const string STORAGE_LOCAL_AUTH_UID_KEY = "UID";

        private static readonly ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<SecureLocalAuthRepositoryService>();
        private readonly ISecureStorageService _secureStorageService;

        //Injected
        public SecureLocalAuthRepositoryService(ISecureStorageService secureStorageService)
        {
            _secureStorageService = secureStorageService;
        }

        public LocalAuthMode? LoadLocalAuthMode()
        {
            try
            {
                if (!_secureStorageService.HasKey(STORAGE_LOCAL_AUTH_MODE_KEY))
                {
                    return null;
                }

                var authMode = _secureStorageService.GetValue(STORAGE_LOCAL_AUTH_MODE_KEY, null);
                if (authMode == null)  // clé existante mais valeur nulle
                {
                    return null;
                }

                // When the text is not a mode name, TryParse leaves the result at the enum's
                // default value, and that value is returned.
                Enum.TryParse(authMode, out LocalAuthMode result);

                return result;
            }
            catch (Exception ex)
            {
                Logger.Error("SecureLocalAuthRepositoryService->LoadLocalAuthMode : failed to load local auth mode from secure storage : {0}", ex.Message, ex);
                return null;
            }
        }

        public void SaveLocalAuthMode(LocalAuthMode mode)
        {
            // Stored by name, for example PIN_CODE as "PIN_CODE", which is the form
            // LoadLocalAuthMode parses back.
            _secureStorageService.SetValue(STORAGE_LOCAL_AUTH_MODE_KEY, mode.ToString());
        }

        public string LoadUid()
        {
            try
            {
                if (!_secureStorageService.HasKey(STORAGE_LOCAL_AUTH_UID_KEY))
                {
                    return null;
                }

                // The key can exist with a null value. ValidateCurrentMode treats a null or blank
                // UID as a mismatch.
                return _secureStorageService.GetValue(STORAGE_LOCAL_AUTH_UID_KEY, null);
            }
            catch (Exception ex)
            {
                Logger.Error("SecureLocalAuthRepositoryService->LoadUid : failed to load local auth uid from secure storage : {0}", ex.Message, ex);
                return null;
            }
        }

        public void SaveUid(string uid)
        {
            _secureStorageService.SetValue(STORAGE_LOCAL_AUTH_UID_KEY, uid);
        }

        public void Clear()
        {
            // Each key is deleted only if it is present, so Clear does nothing on empty storage.
            if (_secureStorageService.HasKey(STORAGE_LOCAL_AUTH_MODE_KEY))
            {
                _secureStorageService.DeleteKey(STORAGE_LOCAL_AUTH_MODE_KEY);
            }

            if (_secureStorageService.HasKey(STORAGE_LOCAL_AUTH_UID_KEY))
            {
                _secureStorageService.DeleteKey(STORAGE_LOCAL_AUTH_UID_KEY);
            }
        }
    }
}
