// Stand-in for PCLStorage: IFile, IFolder and IFileSystem with the members the project calls
// (the project also implements IFile).
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace PCLStorage
{
	public interface IFile
	{
		string Name { get; }

		string Path { get; }

		Task<Stream> OpenAsync(FileAccess fileAccess, CancellationToken cancellationToken = default(CancellationToken));

		Task DeleteAsync(CancellationToken cancellationToken = default(CancellationToken));

		Task RenameAsync(string newName, NameCollisionOption collisionOption = NameCollisionOption.FailIfExists,
			CancellationToken cancellationToken = default(CancellationToken));
	}

	public interface IFolder
	{
		string Path { get; }

		Task<ExistenceCheckResult> CheckExistsAsync(string name, CancellationToken cancellationToken = default(CancellationToken));

		Task<IFile> GetFileAsync(string name, CancellationToken cancellationToken = default(CancellationToken));

		Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option,
			CancellationToken cancellationToken = default(CancellationToken));
	}

	public interface IFileSystem
	{
		IFolder LocalStorage { get; }

		Task<IFile> GetFileFromPathAsync(string path, CancellationToken cancellationToken = default(CancellationToken));

		Task<IFolder> GetFolderFromPathAsync(string path, CancellationToken cancellationToken = default(CancellationToken));
	}
}
