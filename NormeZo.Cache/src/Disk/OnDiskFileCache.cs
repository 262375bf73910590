/*
 * Caches byte arrays as files in device temp storage, and each file expires a fixed duration after
 * its last write. An IFileHandler turns a key into a file name and a parent folder, which the temp
 * storage makes into a full path. The handler also converts between callers' objects and the
 * stored content. Building the cache initializes the storage if needed and deletes expired files
 * under its directory. An expired file reads as missing, and RetrieveAsync then falls back to a
 * provider and writes its result back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NodaTime;
using NormeZo.IO;

namespace NormeZo.Cache.Disk
{
    public class OnDiskFileCache : ICache
    {
        private string BaseFolderName { get; set; }

        private IClock Clock { get; set; }

        private Duration Ttl { get; set; }

        private IDeviceFileSystem DeviceFileSystem { get; set; }

        private IDeviceTempStorage DeviceTempStorage { get; set; }

        private IFileHandler FileHandler { get; set; }

        public OnDiskFileCache(
            string baseFolderName,
            Duration ttl,
            IFileHandler fileHandler)
            : this(baseFolderName, ttl, CrossDeviceFileSystem.Current, CrossDeviceTempStorage.Current, fileHandler, SystemClock.Instance)
        { }

        public OnDiskFileCache(
            string baseFolderName,
            Duration ttl,
            IDeviceFileSystem deviceFileSystem,
            IDeviceTempStorage deviceTempStorage,
            IFileHandler fileHandler)
            : this(baseFolderName, ttl, deviceFileSystem, deviceTempStorage, fileHandler, SystemClock.Instance)
        { }

        public OnDiskFileCache(
            string baseFolderName,
            Duration ttl,
            IDeviceFileSystem deviceFileSystem,
            IDeviceTempStorage deviceTempStorage,
            IFileHandler fileHandler,
            IClock clock)
        {
            BaseFolderName = baseFolderName;
            Ttl = ttl;
            DeviceFileSystem = deviceFileSystem;
            DeviceTempStorage = deviceTempStorage;
            FileHandler = fileHandler;
            Clock = clock;

            // Runs in the constructor, so expired files are removed before the first call.
            InitTempStorage();

        }

        public bool Contains(string key)
        {
            // A blank key reports false here, while Remove and Store throw for the same input.
            if (string.IsNullOrWhiteSpace(key))
            {
                return false;
            }

            // Checks existence only; expiry is checked separately in Retrieve.
            return DeviceFileSystem.FileExists(GetFilePathForKey(key));
        }

        public int GetCount()
        {
            return DeviceFileSystem.GetFiles(DeviceTempStorage.StorageDir).Count();
        }

        public void Remove(string key)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentException("Key must not be null or empty");
            }

            DeviceFileSystem.DeleteFile(GetFilePathForKey(key));
        }

        public void RemoveAll()
        {
            DeviceTempStorage.Clean(null);
        }

        public virtual T Retrieve<T>(string key)
        {
            var filePath = GetFilePathForKey(key);

            // Both checks are needed: an expired file still exists on disk until the next cleanup.
            if (!Contains(key) || !IsValid(filePath))
            {
                throw new KeyNotFoundException();
            }

            var content = DeviceFileSystem.ReadAllBytesFromFile(GetFilePathForKey(key));

            return FileHandler.AssembleFile<T>(GetFilePathForKey(key), content);
        }

        public virtual async Task<T> RetrieveAsync<T>(string key, Func<Task<T>> provider)
        {
            try
            {
                // A missing or expired entry surfaces as KeyNotFoundException, which is what
                // routes the call to the provider.
                return Retrieve<T>(key);
            }
            catch (KeyNotFoundException)
            {
                return await RetrieveFromProviderAsync<T>(key, provider);
            }
        }

        public void Store(string key, object data)
        {
            if (string.IsNullOrWhiteSpace(key))
            {
                throw new ArgumentException("Key must not be null or empty");
            }

            // Only byte arrays are accepted; any other object, including handler content of
            // another type, ends in the ArgumentException below.
            if (data is byte[])
            {
                DeviceFileSystem.WriteAllBytesToFile(GetFilePathForKey(key), data as byte[]);
                return;
            }

            throw new ArgumentException("Should provide data as a byte array");
        }

        /// <summary>
        /// A file is valid for the cache's own Ttl from its last write; a ttl per entry is not
        /// kept on disk.
        /// </summary>
        public void Store(string key, object data, Duration ttl)
        {
            Store(key, data);
        }

        /// <summary>
        /// Only the handler's file names are on disk, not the keys, so keys can't be matched.
        /// </summary>
        public void RemoveAll(Func<string, bool> predicate)
        {
            throw new NotSupportedException("Keys are not kept by the on-disk cache");
        }

        private void InitTempStorage()
        {
            // When storage is already initialized, the existing storage directory is reused and
            // BaseFolderName is not applied.
            if (DeviceTempStorage.IsInitialized)
            {
                CleanInvalidatedFiles(DeviceTempStorage.StorageDir);
                return;
            }

            DeviceTempStorage.Init(BaseFolderName, false);
            CleanInvalidatedFiles(DeviceTempStorage.StorageDir);
        }

        private async Task<T> RetrieveFromProviderAsync<T>(string key, Func<Task<T>> provider)
        {
            var filePath = GetFilePathForKey(key);
            var source = await provider.Invoke();

            // A null from the provider is returned as default(T) and nothing is written, so the
            // provider runs again on the next request.
            if (source == null)
            {
                return default(T);
            }

            var content = FileHandler.GetFileContent(source);

            if (content == null)
            {
                return default(T);
            }

            // The content is written before assembling, so the file gets a fresh write time and
            // the full Ttl.
            Store(key, content);
            return FileHandler.AssembleFile<T>(filePath, content);
        }

        private void CleanInvalidatedFiles(string dir)
        {
            if (!DeviceFileSystem.DirectoryExists(dir))
            {
                return;
            }

            // Nested folders are cleaned first, since handlers may place files in a parent folder
            // below the storage directory.
            foreach (var nestedDir in DeviceFileSystem.GetDirectories(dir))
            {
                CleanInvalidatedFiles(nestedDir);
            }

            foreach (var file in DeviceFileSystem.GetFiles(dir))
            {
                if (!IsValid(file))
                {
                    DeviceFileSystem.DeleteFile(file);
                }
            }
        }

        private bool IsValid(string file)
        {
            var fileWriteTimeUtc = DeviceFileSystem.GetFileLastWriteTimeUtc(file);

            var instant = Clock.GetCurrentInstant();
            // The comparison is inclusive. With a Ttl of one hour and a write at 10:00 UTC, the
            // file is valid at exactly 11:00 and expired at 11:00:01.
            return instant.ToDateTimeUtc() <= fileWriteTimeUtc.Add(Ttl.ToTimeSpan());
        }

        private string GetFilePathForKey(string key)
        {
            // The parent folder comes from the handler and doesn't depend on the key, so every
            // entry of one handler shares a folder.
            var parentFolderRelativeToStorageDir = FileHandler.GetFileParentFolderName();
            var fileName = FileHandler.GetFileNameFromKey(key);

            return DeviceTempStorage.GetFullPathForName(fileName, parentFolderRelativeToStorageDir);
        }
    }
}
