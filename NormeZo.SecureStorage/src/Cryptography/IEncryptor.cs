namespace NormeZo.SecureStorage.Cryptography
{
    /// <summary>
    /// Encryption contract; the initialisation vector used must be supplied again to decrypt.
    /// </summary>
    public interface IEncryptor
    {
        /// <summary>
        /// Encrypt the specified data and initialisationVector.
        /// </summary>
        /// <returns>The encrypt.</returns>
        /// <param name="data">Data.</param>
        /// <param name="initialisationVector">Initialisation vector, random if null.</param>
        EncryptedData Encrypt(string data, byte[] initialisationVector = null);

        /// <summary>
        /// Decrypt the specified encrypted data.
        /// </summary>
        /// <returns>The decrypt.</returns>
        /// <param name="encryptedData">Encrypted data.</param>
        string Decrypt(EncryptedData encryptedData);

        /// <summary>
        /// Decrypt the specified encryptedData and initialisationVector.
        /// </summary>
        /// <returns>The decrypt.</returns>
        /// <param name="encryptedData">Encrypted data.</param>
        /// <param name="initialisationVector">Initialisation vector.</param>
        string Decrypt(byte[] encryptedData, byte[] initialisationVector);
    }
}
