/*
 * Pairs ciphertext with the IV needed to decrypt it; both arrays are kept as passed.
 */
namespace NormeZo.SecureStorage.Cryptography
{
    public class EncryptedData
    {
        public EncryptedData(byte[] data, byte[] iv)
        {
            Data = data;
            InitialisationVector = iv;
        }

        public byte[] Data { get; }

        public byte[] InitialisationVector { get; }
    }
}
