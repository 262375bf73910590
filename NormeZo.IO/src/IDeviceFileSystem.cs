/*
 * Abstracts a device's storage so callers can find standard folders, query, list and create files
 * and directories, copy and delete files, and read bundled assets by name. OpenFile returns a
 * Stream the caller must dispose; by default it opens or creates the file read-only with no
 * sharing.
 */
using System.IO;

namespace NormeZo.IO
{
	public interface IDeviceFileSystem {

		string GetPathForResource (string resName);
		string GetDocumentsPath ();
		string GetLibraryPath ();
		string GetCachePath ();

		bool FileExists (string path);

		void CopyFile (string srcPath, string destPath, bool overwrite = true);

		void DeleteFile (string path);

		Stream OpenFile (string path, DeviceFileMode mode = DeviceFileMode.OpenOrCreate, DeviceFileAccess access = DeviceFileAccess.Read, DeviceFileShare share = DeviceFileShare.None);

		Stream OpenAsset (string assetName);

		void CopyAsset (string assetName, string destPath);

		bool DirectoryExists (string path);

		void MkDir (string path);

		string[] GetDirectories (string path, string searchPattern);

		string[] GetDirectories (string path);

		string[] GetFiles (string path, string searchPattern);

		string[] GetFiles (string path);
	}
}
