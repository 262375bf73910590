/*
 * Describes how cache entries are named on disk and converted to and from stored content.
 */
using PCLStorage;

namespace NormeZo.Cache.Disk
{
	public interface IFileHandler
	{
		string GetFileParentFolderName();

		string GetFileNameFromKey(string key);

		T AssembleFile<T>(string path, object content);

		object GetFileContent<T>(T source);
	}
}
