/*
 * Encrypts and decrypts strings with AES under a single key fixed at construction. Encrypt turns
 * the text into ciphertext and returns it as EncryptedData, together with the IV that was used.
 * Decrypt needs that same key and IV to recover the text, so callers must store both parts
 * together.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using NormeZo.SecureStorage.Cryptography;

namespace NormeZo.SecureStorage.Cryptography
{
    public class AesEncryptor : IEncryptor
    {
        private readonly byte[] _key;

        public AesEncryptor(byte[] key)
        {
            // Only emptiness is checked here; a length AES rejects (anything but 16, 24 or 32
            // bytes) fails later, when Encrypt or Decrypt assigns Aes.Key.
            if (key == null || key.Length == 0)
            {
                throw new ArgumentNullException(nameof(key), "AES Key should not be null or empty");
            }

            _key = key;
        }

        public AesEncryptor(string hexKey) : this(CryptographyUtils.StringToByteArray(hexKey))
        {
        }

		/// <summary>
		/// Without an initialisationVector, the IV generated by Aes.Create is used. With the Aes
		/// defaults (CBC, PKCS7), ciphertext is padded to whole 16-byte blocks, so a 5-byte string
		/// yields 16 bytes and a 16-byte string yields 32.
		/// </summary>
		public EncryptedData Encrypt(string data, byte[] initialisationVector = null)
        {
            if(string.IsNullOrEmpty(data))
            {
                throw new ArgumentNullException(nameof(data));
            }

            byte[] encrypted;
            
            using (var aesAlg = Aes.Create())
            {
                aesAlg.Key = _key;

                // If the given IV isn't null, replace the automatically generated IV with the IV passed in the parameter
                if(initialisationVector != null && initialisationVector.Length > 0)
                {
                    aesAlg.IV = initialisationVector; 
                }

                // Create encrytor to perform the stream transform
                var encryptor = aesAlg.CreateEncryptor(aesAlg.Key, aesAlg.IV);

                // Create streams used for encryption
                using (var msEncrypt = new MemoryStream())
                {
                    using (var csEncrypt = new CryptoStream(msEncrypt, encryptor, CryptoStreamMode.Write))
                    {
                        using (var swEncrypt = new StreamWriter(csEncrypt))
                        {
                            swEncrypt.Write(data);
                        }

                        // Read only after the StreamWriter is disposed: closing it closes the
                        // CryptoStream, which writes the final padded block to msEncrypt, and
                        // reading earlier would miss that block.
                        encrypted = msEncrypt.ToArray();
                    }
                }

                return new EncryptedData(encrypted, aesAlg.IV);
            }
        }

        public string Decrypt(EncryptedData encryptedData)
        {
            return Decrypt(encryptedData.Data, encryptedData.InitialisationVector);
        }

        public string Decrypt(byte[] encryptedData, byte[] initialisationVector)
        {
            if (encryptedData == null || encryptedData.Length == 0)
            {
                throw new ArgumentNullException(nameof(encryptedData));
            }

            if (initialisationVector == null || initialisationVector.Length == 0)
            {
                throw new ArgumentNullException(nameof(initialisationVector));
            }

            string plaintext = null;

            // Create an Aes object with the specified key and IV. 
            using (var aesAlg = Aes.Create())
            {
                aesAlg.Key = _key;
                aesAlg.IV = initialisationVector;

                // Create a decrytor to perform the stream transform.
                var decryptor = aesAlg.CreateDecryptor(aesAlg.Key, aesAlg.IV);

                // Create the streams used for decryption. 
                using (var msDecrypt = new MemoryStream(encryptedData))
                {
                    using (var csDecrypt = new CryptoStream(msDecrypt, decryptor, CryptoStreamMode.Read))
                    {
                        using (var srDecrypt = new StreamReader(csDecrypt))
                        {
                            // A key or IV that differs from the one used to encrypt can fail here
                            // with a CryptographicException on padding, or yield garbled text.
                            plaintext = srDecrypt.ReadToEnd();
                        }
                    }
                }
            }

            return plaintext;
        }
    }
}
