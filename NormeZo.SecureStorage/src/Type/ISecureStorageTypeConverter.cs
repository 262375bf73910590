/*
 * Maps storage types to their stored string names and back.
 */
namespace NormeZo.SecureStorage.Type
{
	public interface ISecureStorageTypeConverter
	{
		string FromType(SecureStorageType storageType);

		SecureStorageType FromString(string storageTypeStr);
	}
}
