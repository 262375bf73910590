// Stand-in for PCLCrypto: NetFxCrypto.DeriveBytes, PBKDF2 (HMAC-SHA1) through the BCL's Rfc2898DeriveBytes.
using System.Security.Cryptography;

namespace PCLCrypto
{
	public static class NetFxCrypto
	{
		public static IDeriveBytes DeriveBytes { get; } = new Pbkdf2DeriveBytes();
	}

	public interface IDeriveBytes
	{
		byte[] GetBytes(string password, byte[] salt, int iterations, int countBytes);
	}

	internal class Pbkdf2DeriveBytes : IDeriveBytes
	{
		public byte[] GetBytes(string password, byte[] salt, int iterations, int countBytes)
		{
			using (var pbkdf2 = new Rfc2898DeriveBytes(password, salt, iterations))
				return pbkdf2.GetBytes(countBytes);
		}
	}
}
