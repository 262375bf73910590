/*
 * Hex-string helpers for random buffers and for password-derived keys, built on PCLCrypto.
 */
using PCLCrypto;
using System.Text;

namespace NormeZo.Logging.Crypto
{
	public static class CryptoUtils
	{
		public static string GenerateHexRandomBuffer(int lengthInBytes)
		{
			byte[] randomBuf = WinRTCrypto.CryptographicBuffer.GenerateRandom(lengthInBytes);
			// The hex string has two characters per byte, so 16 bytes give 32 characters.
			return WinRTCrypto.CryptographicBuffer.EncodeToHexString(randomBuf);
		}

		public static string CreateHexKeyByPasswordAndHexSalt(string password, string hexSalt, int keyLengthInBytes = 16, int iterations = 5000)
		{
			byte[] saltBytes = WinRTCrypto.CryptographicBuffer.DecodeFromHexString(hexSalt);
			// Derives keyLengthInBytes bytes from the password and the decoded salt over the given
			// number of iterations. The same inputs always give the same key.
			byte[] keyBytes = NetFxCrypto.DeriveBytes.GetBytes(password, saltBytes, iterations, keyLengthInBytes);

			return WinRTCrypto.CryptographicBuffer.EncodeToHexString(keyBytes);
		}
	}
}
