using System;
using System.IO;

namespace NormeZo.IO
{
  //
  // https://developer.android.com/training/basics/data-storage/files.html?hl=fr
  // https://developer.xamarin.com/guides/xamarin-forms/working-with/files/
  //

  /// <summary>
  /// Equivalent of System.IO.FileMode,but exposed
  /// because CompactFramework lacks those enums.
  /// </summary>
  public enum DeviceFileMode
  {
    /// <summary>
    /// These values match System.IO.FileMode one for one, and the casts in
    /// DeviceFileSystem.OpenFile depend on that.
    /// </summary>
    CreateNew = 1,
    Create = 2,
    Open = 3,
    OpenOrCreate = 4,
    Truncate = 5,
    Append = 6
  }

  /// <summary>
  /// Equivalent of System.IO.FileAccess,but exposed
  /// because CompactFramework lacks those enums.
  /// </summary>
  public enum DeviceFileAccess
  {
    /// <summary>
    /// These values match System.IO.FileAccess. ReadWrite equals Read | Write.
    /// </summary>
    Read = 1,
    Write = 2,
    ReadWrite = 3,
  }

  /// <summary>
  /// Equivalent of System.IO.FileShare,but exposed
  /// because CompactFramework lacks those enums.
  /// </summary>
  public enum DeviceFileShare
  {
    // The declaration order is a bit strange but
    // this allows a reasonably optimal conversion
    // to CoreFileShare.
    None = 0,
    /// <summary>
    /// These are flag values. ReadWrite equals Read | Write, and they must stay numerically equal
    /// to System.IO.FileShare for the direct cast to work.
    /// </summary>
    Read = 1,
    ReadWrite = 3,
    Write = 2,
    Delete = 4,
    Inheritable = 16
  }

  public interface IDeviceFileSystem
	{
        string GetPathForResource (string resName);

		string GetDocumentsPath ();
		string GetLibraryPath ();
        string GetCachePath();

		void CopyFile (string srcPath, string destPath, bool overwrite);

		/// <summary>
		/// The defaults declared here are the ones used when calling through the interface,
		/// whatever an implementation declares.
		/// </summary>
		Stream OpenFile (string path, DeviceFileMode mode = DeviceFileMode.OpenOrCreate, DeviceFileAccess access = DeviceFileAccess.ReadWrite, DeviceFileShare share = DeviceFileShare.None);

		Stream OpenAsset (string assetName);

		bool FileExists (string path);
		void DeleteFile (string path);

		void CopyAsset (string assetName, string destPath);

		void WriteAllBytesToFile(string path, byte[] content);
		byte[] ReadAllBytesFromFile(string path);

		bool DirectoryExists (string path);
		void MkDir (string path);

		string[] GetDirectories (string path, string searchPattern);
		string[] GetDirectories (string path);

		string[] GetFiles (string path, string searchPattern);
		string[] GetFiles (string path);

		long GetAvailableBytes (string path);
		/// <summary>
		/// The null default gives no fallback path. The Android implementation passes it straight
		/// to StatFs.
		/// </summary>
		long GetTotalBytes (string path = null);

    DateTime GetFileLastWriteTimeUtc(string path);
  }
}
