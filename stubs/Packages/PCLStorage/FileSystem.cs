// Stand-in for PCLStorage: FileSystem.Current, the machine's file system through System.IO. Local
// storage is the app's data folder (StandIns.DataFolder).
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace PCLStorage
{
	/// <summary>
	/// The three classes below ignore their cancellation tokens, unlike PCLStorage, which checks
	/// them before any file work.
	/// </summary>
	public static class FileSystem
	{
		public static IFileSystem Current { get; } = new LocalFileSystem();
	}

	internal class LocalFileSystem : IFileSystem
	{
		public IFolder LocalStorage => new LocalFolder(StandIns.DataFolder.Path);

		// Null when no file is at that path.
		public Task<IFile> GetFileFromPathAsync(string path, CancellationToken cancellationToken = default(CancellationToken)) =>
			Task.FromResult<IFile>(File.Exists(path) ? new LocalFile(path) : null);

		// Null when no folder is at that path.
		public Task<IFolder> GetFolderFromPathAsync(string path, CancellationToken cancellationToken = default(CancellationToken)) =>
			Task.FromResult<IFolder>(Directory.Exists(path) ? new LocalFolder(path) : null);
	}

	internal class LocalFolder : IFolder
	{
		public LocalFolder(string path)
		{
			Path = path;
		}

		public string Path { get; }

		public Task<ExistenceCheckResult> CheckExistsAsync(string name, CancellationToken cancellationToken = default(CancellationToken))
		{
			var path = System.IO.Path.Combine(Path, name);
			return Task.FromResult(File.Exists(path) ? ExistenceCheckResult.FileExists
				: Directory.Exists(path) ? ExistenceCheckResult.FolderExists
				: ExistenceCheckResult.NotFound);
		}

		public Task<IFile> GetFileAsync(string name, CancellationToken cancellationToken = default(CancellationToken))
		{
			var path = System.IO.Path.Combine(Path, name);
			// A missing file throws System.IO.FileNotFoundException here, whereas PCLStorage
			// throws its own PCLStorage.Exceptions.FileNotFoundException.
			if (!File.Exists(path))
				throw new FileNotFoundException("File not found: " + path, path);
			return Task.FromResult<IFile>(new LocalFile(path));
		}

		public Task<IFile> CreateFileAsync(string desiredName, CreationCollisionOption option,
			CancellationToken cancellationToken = default(CancellationToken))
		{
			var path = System.IO.Path.Combine(Path, desiredName);
			if (option == CreationCollisionOption.FailIfExists && File.Exists(path))
				throw new IOException("File already exists: " + path);
			File.Create(path).Dispose();
			return Task.FromResult<IFile>(new LocalFile(path));
		}
	}

	internal class LocalFile : IFile
	{
		public LocalFile(string path)
		{
			Path = path;
		}

		public string Name => System.IO.Path.GetFileName(Path);

		public string Path { get; private set; }

		public Task<Stream> OpenAsync(FileAccess fileAccess, CancellationToken cancellationToken = default(CancellationToken)) =>
			Task.FromResult<Stream>(fileAccess == FileAccess.Read
				? new FileStream(Path, FileMode.Open, System.IO.FileAccess.Read, FileShare.ReadWrite)
				: new FileStream(Path, FileMode.OpenOrCreate, System.IO.FileAccess.ReadWrite, FileShare.Read));

		public Task DeleteAsync(CancellationToken cancellationToken = default(CancellationToken))
		{
			if (!File.Exists(Path))
				throw new FileNotFoundException("File not found: " + Path, Path);
			File.Delete(Path);
			return Task.FromResult(0);
		}

		// Renames in the same folder.
		public Task RenameAsync(string newName, NameCollisionOption collisionOption = NameCollisionOption.FailIfExists,
			CancellationToken cancellationToken = default(CancellationToken))
		{
			var newPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Path), newName);
			if (newPath != Path)
			{
				if (File.Exists(newPath))
				{
					if (collisionOption == NameCollisionOption.FailIfExists)
						throw new IOException("File already exists: " + newPath);
					File.Delete(newPath);
				}
				File.Move(Path, newPath);
				Path = newPath;
			}
			return Task.FromResult(0);
		}
	}
}
