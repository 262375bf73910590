/*
 * Wraps another log source so that each read returns ciphertext, and also acts as an encryptor
 * that can turn such text back. Encrypt and Decrypt share CreateAes. CreateAes derives the AES key
 * from the crypto key and the salt carried in the text, so Decrypt needs only the same crypto key.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using NormeZo.Logging.Crypto;
using PCLCrypto;

namespace NormeZo.Logging.Impl
{
	/// <summary>
	/// Encrypts the logs of another source with AES. Each text gets its own random salt and IV;
	/// the key is derived from the crypto key (a password) and the salt, so holders of the crypto
	/// key can decrypt it. The text is "hexSalt:hexIV:base64CipherText".
	/// </summary>
	public class AesChiperLogDataSourceService : ICryptoLogDataSourceService, IEncryptor
	{
		const int SALT_LENGTH_IN_BYTES = 16;

		readonly ILogDataSourceService _logDataSourceService;
		readonly string _cryptoKey;

		/// <summary>
		/// Used whenever a caller passes no maxLines, so a plain GetLogs() asks the inner source
		/// for 200 lines.
		/// </summary>
		public int DefaultMaxLines { get; set; } = 200;

		public string MimeType => "text/plain";

		public AesChiperLogDataSourceService(ILogDataSourceService logDataSourceService, string cryptoKey)
		{
			_logDataSourceService = logDataSourceService;
			_cryptoKey = cryptoKey;
		}

		public string GetLogs(int? maxLines = default(int?))
		{
			return Encrypt(_logDataSourceService.GetLogs(maxLines ?? DefaultMaxLines));
		}

		public string GetLogsWithMaxLength(int maxLength, int? maxLines = default(int?))
		{
			return Encrypt(_logDataSourceService.GetLogsWithMaxLength(maxLength, maxLines ?? DefaultMaxLines));
		}

		public string Encrypt(string plainText)
		{
			// A fresh salt on each call gives a new key, and with the new IV a new ciphertext,
			// even for the same text.
			var hexSalt = CryptoUtils.GenerateHexRandomBuffer(SALT_LENGTH_IN_BYTES);
			using (var aes = CreateAes(hexSalt))
			{
				aes.GenerateIV();
				var plainBytes = Encoding.UTF8.GetBytes(plainText);
				byte[] cipherBytes;
				using (var encryptor = aes.CreateEncryptor())
				{
					cipherBytes = encryptor.TransformFinalBlock(plainBytes, 0, plainBytes.Length);
				}
				return hexSalt + ":" + WinRTCrypto.CryptographicBuffer.EncodeToHexString(aes.IV) + ":" + Convert.ToBase64String(cipherBytes);
			}
		}

		public string Decrypt(string encryptedText)
		{
			// Expects the three colon-separated parts Encrypt writes. Hex and base64 contain no
			// colons, so the split yields exactly those parts.
			var parts = encryptedText.Split(':');
			using (var aes = CreateAes(parts[0]))
			{
				aes.IV = WinRTCrypto.CryptographicBuffer.DecodeFromHexString(parts[1]);
				var cipherBytes = Convert.FromBase64String(parts[2]);
				using (var decryptor = aes.CreateDecryptor())
				{
					// TransformFinalBlock also strips the PKCS7 padding that Aes applies by
					// default.
					return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipherBytes, 0, cipherBytes.Length));
				}
			}
		}

		Aes CreateAes(string hexSalt)
		{
			var aes = Aes.Create();
			aes.Key = WinRTCrypto.CryptographicBuffer.DecodeFromHexString(CryptoUtils.CreateHexKeyByPasswordAndHexSalt(_cryptoKey, hexSalt));
			return aes;
		}
	}
}
