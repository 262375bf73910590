/*
 * Manages a per-app temporary folder split across the external and internal cache directories of
 * the current activity. Init must run first: it fixes both roots, exposes the external one as
 * StorageDir and, by default, wipes both of them. GetFullPathForName and Clean throw until Init
 * has run. Clean deletes files recursively but keeps the directories.
 */
using System;
using System.IO;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

using Plugin.CurrentActivity;
using NormeZo.LoggerFacade;

namespace NormeZo.IO
{
	public class DeviceTempStorage : IDeviceTempStorage
	{
		private static ILogger Logger = Log.ForContext<DeviceTempStorage>();

		//	=== ====== ====== ====== ====== ====== 
		//	Storage
		//	=== ====== ====== ====== ====== ====== 
		//
		// https://developer.android.com/guide/topics/data/data-storage.html#filesExternal
		//
		
		private Java.IO.File _baseDir;
		/// <summary>
		/// Internal-cache counterpart of _baseDir. Clean empties it too, but GetFullPathForName
		/// only builds paths under _baseDir.
		/// </summary>
		private Java.IO.File _appCacheDir;
		private object _mutex = new object();

		public DeviceTempStorage()
		{
			IsInitialized = false;
		}

		public void Init(string basePath, bool cleanAll = true)
		{
			lock(_mutex)
			{
				_baseDir = new Java.IO.File(CrossCurrentActivity.Current.Activity.ExternalCacheDir, basePath);
				_appCacheDir = new Java.IO.File(CrossCurrentActivity.Current.Activity.CacheDir, basePath);
                
				StorageDir = _baseDir.AbsolutePath;
				// This is set before Clean runs, because Clean throws while IsInitialized is
				// false.
				IsInitialized = true;
				
				Logger.Info("DeviceTempStorage->Init : initialized");

				if(cleanAll)
					Clean();
			}
		}

		public bool IsInitialized { get; private set; }

		public string GetFullPathForName(string name, string category)
		{
			if(!IsInitialized)
			{
				throw new System.InvalidOperationException("You must call Init(...) before using the service");
			}

			// A null category resolves to the base folder itself. Mkdirs creates any missing
			// folders, but the returned file itself is not created.
			var subDir = new Java.IO.File(_baseDir, category ?? "" );
			subDir.Mkdirs();

			return Path.Combine(subDir.AbsolutePath, name);
		}

		public void Clean(string category = null)
		{
			if(!IsInitialized)
			{
				throw new System.InvalidOperationException("You must call Init(...) before using the service");
			}

			DeleteAllFiles(new Java.IO.File(_baseDir, category ?? "" ));
			DeleteAllFiles(new Java.IO.File(_appCacheDir, category ?? "" ));
			Logger.Info("DeviceTempStorage->Clean : clean done ({0})", category);
		}

		public string StorageDir { get; private set; }

		public long GetAvailableBytes()
		{
			var stat = new Android.OS.StatFs(StorageDir);
			return stat.AvailableBytes;
		}

		private void DeleteAllFiles(Java.IO.File dir)
		{
			if(!dir.Exists())
				return;

			// Only files are deleted; subfolders are emptied recursively and kept.
			foreach(var file in dir.ListFiles())
			{
                if(file.IsDirectory)
                    DeleteAllFiles(file);
                else if(file.Exists())
                    file.Delete();
			}
		}
	}
}
