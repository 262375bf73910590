/*
 * Converts a hex string into bytes, each pair of hex digits giving one byte, e.g. "0aff" gives
 * 0x0A, 0xFF.
 */
using System;
using NormeZo.SecureStorage.Cryptography;

namespace NormeZo.SecureStorage.Cryptography
{
	public static class CryptographyUtils
	{
		public static byte[] StringToByteArray(string hex)
		{
			int NumberChars = hex.Length;
			byte[] bytes = new byte[NumberChars / 2];

			for (int i = 0; i < NumberChars; i += 2)
			{
				bytes[i / 2] = Convert.ToByte(hex.Substring(i, 2), 16);
			}

			return bytes;
		}
	}
}
