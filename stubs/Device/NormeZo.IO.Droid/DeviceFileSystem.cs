// Stand-in phone class for NormeZo.IO.Droid's Android DeviceFileSystem (CrossDeviceFileSystem.android.cs): the
// same class, name and namespace, doing its work on this machine. The app's files folder (Android's
// Personal folder) is the phone's data folder (StandIns.DataFolder: PRINEVIO_DATA, else "prinevio"
// under the user's local application data), the cache folder is "cache" inside it, and the APK's
// assets are the files in the "Assets" folder next to the running program.
using System;
using System.IO;

namespace NormeZo.IO
{
	public class DeviceFileSystem : IDeviceFileSystem
	{
		public string GetPathForResource(string resName)
		{
			return Path.Combine(GetDocumentsPath(), resName);
		}

		public string GetDocumentsPath()
		{
			return StandIns.DataFolder.Path;
		}

		public string GetLibraryPath()
		{
			return GetDocumentsPath();
		}

		public string GetCachePath()
		{
			return Directory.CreateDirectory(Path.Combine(StandIns.DataFolder.Path, "cache")).FullName;
		}

		public void CopyFile(string srcPath, string destPath, bool overwrite)
		{
			File.Copy(srcPath, destPath, overwrite);
		}

		public Stream OpenFile(string path, DeviceFileMode mode = DeviceFileMode.OpenOrCreate, DeviceFileAccess access = DeviceFileAccess.Read, DeviceFileShare share = DeviceFileShare.None)
		{
			return new FileStream(path, (FileMode)mode, (FileAccess)access, (FileShare)share);
		}

		public Stream OpenAsset(string assetName)
		{
			return File.OpenRead(Path.Combine(AppContext.BaseDirectory, "Assets", assetName));
		}

		public bool FileExists(string path)
		{
			return File.Exists(path);
		}

		public void DeleteFile(string path)
		{
			File.Delete(path);
		}

		public void CopyAsset(string assetName, string destPath)
		{
			using (var input = OpenAsset(assetName))
			using (var output = new FileStream(destPath, FileMode.Create))
			{
				input.CopyTo(output);
			}
		}

		public void WriteAllBytesToFile(string path, byte[] content)
		{
			File.WriteAllBytes(path, content);
		}

		public byte[] ReadAllBytesFromFile(string path)
		{
			return File.ReadAllBytes(path);
		}

		public DateTime GetFileLastWriteTimeUtc(string path)
		{
			return File.GetLastWriteTimeUtc(path);
		}

		public bool DirectoryExists(string path)
		{
			return Directory.Exists(path);
		}

		public void MkDir(string path)
		{
			Directory.CreateDirectory(path);
		}

		public string[] GetDirectories(string path, string searchPattern)
		{
			return Directory.GetDirectories(path, searchPattern);
		}

		public string[] GetDirectories(string path)
		{
			return Directory.GetDirectories(path);
		}

		public string[] GetFiles(string path, string searchPattern)
		{
			return Directory.GetFiles(path, searchPattern);
		}

		public string[] GetFiles(string path)
		{
			return Directory.GetFiles(path);
		}

		// Android's StatFs of the file system holding the path; DriveInfo does the same here.
		public long GetAvailableBytes(string path)
		{
			return new DriveInfo(path).AvailableFreeSpace;
		}

		public long GetTotalBytes(string path = null)
		{
			return new DriveInfo(path).TotalSize;
		}
	}
}
