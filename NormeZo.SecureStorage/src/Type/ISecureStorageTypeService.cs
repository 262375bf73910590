/*
 * Reads and saves the chosen storage type, with a caller-supplied fallback.
 */
namespace NormeZo.SecureStorage.Type
{
	public interface ISecureStorageTypeService
	{
		SecureStorageType GetStorageType(SecureStorageType defaultValue);

		void SetStorageType(SecureStorageType storageType);
	}
}
