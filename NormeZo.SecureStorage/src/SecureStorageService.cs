using System;
using Plugin.SecureStorage.Abstractions;
using NormeZo.LoggerFacade;
using NormeZo.SecureStorage.KeyStore;
using NormeZo.SecureStorage.Type;

namespace NormeZo.SecureStorage
{
    /// <summary>
    /// Service for secure storage
    /// Retrieve current instance using <see cref="CrossSecureStorageServices.Current"/>
    /// </summary>
    public class SecureStorageService : ISecureStorageService
    {
        private static readonly ILogger Logger = Log.ForContext<SecureStorageService>();

        private readonly ISecureStorage _secureStorage;
        private readonly ISecureStorageTypeService _secureStorageTypeService;
        /// <summary>
        /// Built lazily by Current and set back to null by ResetInstance, so the next access reads
        /// the stored storage type again.
        /// </summary>
        private IClearableSecureStorageService _currentInstance;

        /// <summary>
        /// For EncryptedAES service type, this allows you to set a custom AES encryption key
        /// </summary>
        public static string AesEncryptionKey { get; set; }
        private readonly object _currentLock = new object();

        public SecureStorageService(ISecureStorage secureStorage)
        {
            _secureStorage = secureStorage;
            _secureStorageTypeService = new SecureStorageTypeService();
        }

        /// <summary>
        /// Get the instance depending on internal fallback/toggle state
        /// </summary>
        private IClearableSecureStorageService Current
        {
            get
            {
                if (_currentInstance == null)
                {
                    lock (_currentLock)
                    {
                        // Checked again inside the lock so that threads racing past the outer null
                        // test still get a single instance.
                        _currentInstance = _currentInstance ?? GetInstance();
                    }
                }

                return _currentInstance;
            }
        }
        /// <summary>
        /// Get a value in storage
        /// </summary>
        public string GetValue(string key, string defaultValue = null)
        {
            return ExceptionWrapper(() => Current.GetValue(key, defaultValue));
        }

        /// <summary>
        /// Set a value in storage
        /// </summary>
        public bool SetValue(string key, string value)
        {
            return ExceptionWrapper(() => Current.SetValue(key, value));
        }

        /// <summary>
        /// Delete a key from storage
        /// </summary>
        public bool DeleteKey(string key)
        {
            return ExceptionWrapper(() => Current.DeleteKey(key));
        }

        /// <summary>
        /// Indicate if a key exists in storage
        /// </summary>
        public bool HasKey(string key)
        {
            return ExceptionWrapper(() => Current.HasKey(key));
        }
        /// <summary>
        /// Get the instance depending on the current service type
        /// </summary>
        private IClearableSecureStorageService GetInstance()
        {
            // AndroidKeyStore is the default used when no type has been stored yet. Once
            // AesCryptography is stored, every instance built afterwards uses AES.
            var type = _secureStorageTypeService.GetStorageType(SecureStorageType.AndroidKeyStore);

            if (type == SecureStorageType.AesCryptography)
            {
                // AesEncryptionKey is read only here, when the instance is built. It must hold a
                // valid hex key before the first access that selects AES, and a later change
                // applies only after a reset.
                return new AesSecureStorageService(AesEncryptionKey, new PreferencesSecureStorageRepository());
            }

            return new AndroidSecureStorageService(_secureStorage);
        }

        /// <summary>
        /// Remove the current instance to allow us to get a new one (with new fallback/toggle state)
        /// </summary>
        private void ResetInstance()
        {
            if (_currentInstance != null)
            {
                lock (_currentLock)
                {
                    _currentInstance = null;
                }
            }
        }

        /// <summary>
        /// Execute an action with a try/catch to automatically fallback 
        /// to AES cryptography in case required actions
        /// </summary>
        private T ExceptionWrapper<T>(Func<T> action)
        {
            try
            {
                return action.Invoke();
            }
            catch (InvalidAndroidKeyStoreStateException)
            {
                // Only InvalidAndroidKeyStoreStateException triggers the switch. Other exceptions
                // reach the caller unchanged.
                TryToSwitchToAesCryptography();

                // Runs the same call once more, through the instance chosen after the switch. If
                // that call throws too, the exception reaches the caller.
                return action.Invoke();
            }
        }
        /// <summary>
        /// Fallback to a really secure but not compatible storage implementation
        /// </summary>
        private void TryToSwitchToAesCryptography()
        {
            Logger.Debug("Try to switch to AES Cryptography for secure storage.");

            // The type is stored before the old instance is cleared and reset, so the rebuild in
            // GetInstance picks AES.
            _secureStorageTypeService.SetStorageType(SecureStorageType.AesCryptography);

            // Clear to avoid we back to old implementation
            Current.Clear();

            // Get the new current instance
            ResetInstance();
        }
    }
}
