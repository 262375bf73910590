// Stand-in phone class for NormeZo.IO.Droid's Android DeviceTempStorage (CrossDeviceTempStorage.android.cs): the
// same class, name and namespace, doing its work on this machine. Android's external cache folder is
// "external-cache" and its internal cache folder is "cache" in the phone's data folder
// (StandIns.DataFolder); the temporary area is the base path under each, split into categories.
using System.IO;
using NormeZo.LoggerFacade;

namespace NormeZo.IO
{
	public class DeviceTempStorage : IDeviceTempStorage
	{
		private static ILogger Logger = Log.ForContext<DeviceTempStorage>();

		private string _baseDir;
		private string _appCacheDir;
		private object _mutex = new object();

		public DeviceTempStorage()
		{
			IsInitialized = false;
		}

		public void Init(string basePath, bool cleanAll = true)
		{
			lock (_mutex)
			{
				_baseDir = Path.Combine(StandIns.DataFolder.Path, "external-cache", basePath);
				_appCacheDir = Path.Combine(StandIns.DataFolder.Path, "cache", basePath);

				StorageDir = _baseDir;
				IsInitialized = true;

				Logger.Info("DeviceTempStorage->Init : initialized");

				if (cleanAll)
					Clean();
			}
		}

		public bool IsInitialized { get; private set; }

		public string GetFullPathForName(string name, string category)
		{
			if (!IsInitialized)
			{
				throw new System.InvalidOperationException("You must call Init(...) before using the service");
			}

			var subDir = Path.Combine(_baseDir, category ?? "");
			Directory.CreateDirectory(subDir);

			return Path.Combine(subDir, name);
		}

		public void Clean(string category = null)
		{
			if (!IsInitialized)
			{
				throw new System.InvalidOperationException("You must call Init(...) before using the service");
			}

			DeleteAllFiles(Path.Combine(_baseDir, category ?? ""));
			DeleteAllFiles(Path.Combine(_appCacheDir, category ?? ""));
			Logger.Info("DeviceTempStorage->Clean : clean done ({0})", category);
		}

		public string StorageDir { get; private set; }

		public long GetAvailableBytes()
		{
			return new DriveInfo(StorageDir).AvailableFreeSpace;
		}

		// Deletes files recursively and leaves every folder in place, as the Android class does.
		private void DeleteAllFiles(string dir)
		{
			if (!Directory.Exists(dir))
				return;

			foreach (var subDir in Directory.GetDirectories(dir))
				DeleteAllFiles(subDir);
			foreach (var file in Directory.GetFiles(dir))
				File.Delete(file);
		}
	}
}
