/*
 * Android implementation of IDeviceFileSystem. Most members pass straight through to System.IO
 * File and Directory calls. Cache paths and bundled assets come from the activity that
 * Plugin.CurrentActivity reports as current. The documents and library paths are the same Personal
 * folder, and GetPathForResource joins a name onto that folder. CopyAsset builds on OpenAsset, and
 * the two space queries read Android StatFs, using the byte-based properties on API 18 and later.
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

namespace NormeZo.IO
{
	public class DeviceFileSystem : IDeviceFileSystem
	{
        public string GetPathForResource (string resName)
        {
          return Path.Combine(GetDocumentsPath(), resName);
        }

        // https://developer.xamarin.com/guides/xamarin-forms/application-fundamentals/file-system-helpers/
        // https://developer.android.com/training/basics/data-storage/files.html?hl=fr
        public string GetDocumentsPath ()
        {
            return System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
        }

        public string GetLibraryPath ()
        {
            return GetDocumentsPath();
        }

        public string GetCachePath()
        {
            // This needs a current activity, and the cache folder is read from it on each call.
            var extf = CrossCurrentActivity.Current.Activity.CacheDir;
            return extf.AbsolutePath;
        }

        public void CopyFile (string srcPath, string destPath, bool overwrite)
        {
            File.Copy (srcPath, destPath, overwrite);
        }

        /// <summary>
        /// When called through IDeviceFileSystem, the interface defaults apply instead of these
        /// (ReadWrite access), because C# takes default arguments from the declared type of the
        /// reference.
        /// </summary>
        public Stream OpenFile (string path, DeviceFileMode mode = DeviceFileMode.OpenOrCreate, DeviceFileAccess access = DeviceFileAccess.Read, DeviceFileShare share = DeviceFileShare.None)
        {
            // These casts work because each Device enum member has the same number as its
            // System.IO counterpart, for example Append = 6 maps to FileMode.Append.
            return new FileStream (path, (FileMode)mode, (FileAccess)access, (FileShare)share);
        }

        public Stream OpenAsset (string assetName)
        {
            return (CrossCurrentActivity.Current.Activity as Context).Assets.Open (assetName);
        }

        public bool FileExists (string path)
        {
            return File.Exists (path);
        }

        public void DeleteFile (string path)
        {
            File.Delete (path);
        }

        public void CopyAsset(string assetName, string destPath)
        {
            // The copy runs in 1024-byte chunks until Read returns 0. FileMode.Create truncates
            // any existing file at destPath, and disposing each wrapper also closes the asset
            // stream and the file stream.
            using(var input = new BinaryReader(OpenAsset(assetName)))
            {
                using(var output = new BinaryWriter(new FileStream(destPath, FileMode.Create)))
                {
                    var buffer = new byte[1024];
                    int length = 0;
                    while ( (length = input.Read(buffer, 0, buffer.Length)) > 0 )
                    {
                        output.Write(buffer, 0, length);
                    }
                }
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

        public bool DirectoryExists (string path)
        {
            return Directory.Exists (path);
        }

        public void MkDir (string path)
        {
            Directory.CreateDirectory (path);
        }

        public string[] GetDirectories (string path, string searchPattern)
        {
            return Directory .GetDirectories (path, searchPattern);
        }

        public string[] GetDirectories (string path)
        {
            return Directory .GetDirectories (path);
        }

        public string[] GetFiles (string path, string searchPattern)
        {
            return Directory .GetFiles (path, searchPattern);
        }

        public string[] GetFiles (string path)
        {
            return Directory .GetFiles (path);
        }

        public long GetAvailableBytes (string path)
        {
            var stat = new Android.OS.StatFs(path);
            // StatFs.AvailableBytes exists only from API level 18, so older levels multiply the
            // free block count by the block size instead.
            if((int)Android.OS.Build.VERSION.SdkInt >= 18)
            {
                return stat.AvailableBytes;
            }
            else
            {
                // Both factors are widened to long before multiplying so the product cannot
                // overflow int: 1,000,000 blocks of 4096 bytes give 4,096,000,000, which is above
                // the int limit of 2,147,483,647.
                return (long)stat.AvailableBlocks * (long)stat.BlockSize;
            }
        }

        public long GetTotalBytes (string path = null)
        {
            var stat = new Android.OS.StatFs(path);
            // This uses the same API 18 split as GetAvailableBytes, but counts all blocks instead
            // of free ones.
            if((int)Android.OS.Build.VERSION.SdkInt >= 18)
            {
                return stat.TotalBytes;
            }
            else
            {
                return (long)stat.BlockCount * (long)stat.BlockSize;
            }
        }
	}
}
