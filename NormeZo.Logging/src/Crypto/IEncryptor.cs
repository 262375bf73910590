/*
 * Contract for turning plain text into encrypted text and back.
 */
namespace NormeZo.Logging.Crypto
{
	public interface IEncryptor
	{
		string Decrypt(string encryptedText);
		string Encrypt(string plainText);
	}
}
