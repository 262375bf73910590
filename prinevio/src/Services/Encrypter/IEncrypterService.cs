/*
 * Encrypts a string into a string and decrypts it back.
 */
namespace prinevio.Sources.Services.Encrypter
{
    public interface IEncrypterService
    {
        string Encrypt(string data);
        string Decrypt(string data);
    }
}
