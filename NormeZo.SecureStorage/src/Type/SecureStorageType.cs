/*
 * Storage backends that can be selected; the numbers are explicit.
 */
namespace NormeZo.SecureStorage.Type
{
	public enum SecureStorageType
	{
		AndroidKeyStore = 0,
		AesCryptography = 1
	}
}
