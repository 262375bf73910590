// Stand-in for PCLCrypto: WinRTCrypto.CryptographicBuffer (random bytes, lower-case hex) over the BCL.
using System;
using System.Security.Cryptography;
using System.Text;

namespace PCLCrypto
{
	public static class WinRTCrypto
	{
		public static ICryptographicBuffer CryptographicBuffer { get; } = new BclCryptographicBuffer();
	}

	public interface ICryptographicBuffer
	{
		byte[] GenerateRandom(int length);

		string EncodeToHexString(byte[] buffer);

		byte[] DecodeFromHexString(string value);
	}

	internal class BclCryptographicBuffer : ICryptographicBuffer
	{
		public byte[] GenerateRandom(int length)
		{
			var buffer = new byte[length];
			using (var rng = RandomNumberGenerator.Create())
				rng.GetBytes(buffer);
			return buffer;
		}

		public string EncodeToHexString(byte[] buffer)
		{
			var hex = new StringBuilder(buffer.Length * 2);
			foreach (var b in buffer)
				hex.Append(b.ToString("x2"));
			return hex.ToString();
		}

		public byte[] DecodeFromHexString(string value)
		{
			if (value.Length % 2 != 0)
				throw new ArgumentException("Hex string of odd length", nameof(value));
			var buffer = new byte[value.Length / 2];
			for (int i = 0; i < buffer.Length; i++)
				buffer[i] = Convert.ToByte(value.Substring(i * 2, 2), 16);
			return buffer;
		}
	}
}
