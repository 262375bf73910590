using System;
using NormeZo.LoggerFacade;
using NormeZo.SecureStorage.Cryptography;

namespace NormeZo.SecureStorage
{
    /// <summary>
    /// Alternative secure storage service using AES Cryptography
    /// </summary>
    public class AesSecureStorageService : IClearableSecureStorageService
    {
        private static readonly ILogger Logger = Log.ForContext<AesSecureStorageService>();

        private readonly IEncryptor _encryptor;
        /// <summary>
        /// Holds the ciphertext and IV pairs. Keys are passed through unchanged and the repository
        /// decides how they are stored.
        /// </summary>
        private readonly ISecureStorageRepository _repository;

        /// <summary>
        /// Create an instance of the service
        /// </summary>
        /// <param name="repository">Storage repository provided by our project</param>
        public AesSecureStorageService(string aesKeyHex, ISecureStorageRepository repository) :
            this(new AesEncryptor(aesKeyHex), repository)
        {
        }

        /// <summary>
        /// Create an instance of the service
        /// </summary>
        /// <param name="encryptor">Encryptor with a key inside</param>
        /// <param name="repository">Storage repository provided by our project</param>
        public AesSecureStorageService(IEncryptor encryptor, ISecureStorageRepository repository)
        {
            _encryptor = encryptor;
            _repository = repository;
        }

        /// <summary>
        /// Get a value in storage
        /// </summary>
        public string GetValue(string key, string defaultValue = null)
        {
            try
            {
                var encryptedData = _repository.GetValue(key);

                // A key that is not stored returns defaultValue without decrypting anything.
                if (encryptedData == null)
                {
                    return defaultValue;
                }

                return _encryptor.Decrypt(encryptedData);
            }
            catch (Exception ex)
            {
                // Any failure, such as bad Base64, a wrong key or corrupt ciphertext, is logged
                // and returns defaultValue. Callers cannot tell an unreadable value from a missing
                // one.
                Logger.Error("An error occurred while getting a value: {0}", ex.Message, ex);

                return defaultValue;
            }
        }
        /// <summary>
        /// Set a value in storage
        /// </summary>
        public bool SetValue(string key, string value)
        {
            try
            {
                // No IV is passed, so every write gets a fresh random IV. Encrypt rejects a null
                // or empty value, so storing "" logs an error and returns false.
                var encryptedData = _encryptor.Encrypt(value);

                _repository.SetValue(key, encryptedData);

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("An error occurred while setting a value: {0}", ex.Message, ex);

                return false;
            }
        }
        /// <summary>
        /// Delete a key from storage
        /// </summary>
        public bool DeleteKey(string key)
        {
            try
            {
                // False means the delete failed; an absent key counts as deleted.
                return _repository.Delete(key);
            }
            catch (Exception ex)
            {
                Logger.Error("An error occurred while deleting a value: {0}", ex.Message, ex);

                return false;
            }
        }
        /// <summary>
        /// Indicate if a key exists in storage
        /// </summary>
        public bool HasKey(string key)
        {
            try
            {
                return _repository.Contains(key);
            }
            catch (Exception ex)
            {
                Logger.Error("An error occurred while checking if a value is in repository: {0}", ex.Message, ex);

                return false;
            }
        }
        /// <summary>
        /// Remove data and restart from scratch
        /// </summary>
        public bool Clear()
        {
            try
            {
                // Returns true only when the repository raised nothing. A failure is logged and
                // reported as false.
                _repository.Clear();

                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("An error occurred while clearing the repository: {0}", ex.Message, ex);

                return false;
            }
        }
    }

}
