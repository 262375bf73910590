using NormeZo.SecureStorage.Cryptography;

namespace NormeZo.SecureStorage
{
    /// <summary>
    /// Holds already encrypted values by key; encryption and decryption happen outside the
    /// repository.
    /// </summary>
    public interface ISecureStorageRepository
    {
        /// <summary>
        /// Gets a value indicating whether storage contains the key.
        /// </summary>
        /// <returns><c>true</c>, if storage contains the key, <c>false</c> otherwise.</returns>
        /// <param name="key">Key.</param>
        bool Contains(string key);

        /// <summary>
        /// Gets an encrypted value.
        /// </summary>
        /// <returns>The value.</returns>
        /// <param name="key">Key.</param>
        EncryptedData GetValue(string key);

        /// <summary>
        /// Sets an encrypted value.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <param name="value">Value.</param>
        void SetValue(string key, EncryptedData value);

        /// <summary>
        /// Delete the specified key from storage.
        /// </summary>
        /// <param name="key">Key.</param>
        /// <returns><c>true</c>, if was deleted or did not exist, <c>false</c> otherwise.</returns>
        bool Delete(string key);

        /// <summary>
        /// Clears the storage.
        /// </summary>
        void Clear();
    }
}
