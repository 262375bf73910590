/*
 * Keeps one text file, named at construction, inside a PCLStorage folder and loads, saves or
 * deletes its whole contents. Each operation first checks what exists under that name. Load
 * returns null when there is no file or anything fails. Save creates a missing file and throws
 * when the name belongs to a folder. Delete does nothing when no file is present.
 */
using System;
using System.Threading.Tasks;
using PCLStorage;
using Serilog;

namespace NormeZo.Cache.Data.DataStores
{
    /// <summary>
    /// A data store using PCL Storage
    /// </summary>
    public class PCLStorageDataStore : IDataStore<string> 
    {
        private readonly IFolder _folder;
        private readonly string _filename;
        private readonly ILogger Logger = Log.ForContext<PCLStorageDataStore>();

        /// <summary>
        /// Without an explicit folder, the app's local storage from FileSystem.Current is used.
        /// </summary>
        public PCLStorageDataStore(string filename):this(filename, FileSystem.Current.LocalStorage) {}

        public PCLStorageDataStore(string filename, IFolder folder)
        {
            _filename = filename;
            _folder = folder;
        }

        public async Task<string> LoadAsync()
        {
            try 
            {
                var exists = await _folder.CheckExistsAsync(_filename);
                // A folder with the same name is not a file, so it also leads to the null result.
                if(exists == ExistenceCheckResult.FileExists)
                {
                    var file = await _folder.GetFileAsync(_filename);

                    var result =  await file.ReadAllTextAsync();
                    Logger.Debug("Loaded from {0} data : {1}", _filename, result);
                    return result;
                }
                else 
                {
                    Logger.Debug("File don't exists {0}", _filename);
                    return null;
                }
            }
            catch
            {
                // Every exception is swallowed and reported as null, so callers cannot tell a
                // failed read from a missing file.
                return null;
            }
        }

        public async Task SaveAsync(string content)
        {
            var exists = await _folder.CheckExistsAsync(_filename);
            switch(exists)
            {
                case ExistenceCheckResult.FolderExists:
                    Logger.Warning("{0} is a directory, can't use it", _filename);
                    throw new Exception(_filename + " is a folder");
                case ExistenceCheckResult.NotFound: 
                    // With FailIfExists, creation throws if a file appears between the existence
                    // check and this call.
                    await _folder.CreateFileAsync(_filename, CreationCollisionOption.FailIfExists);
                    break;
                // An existing file is overwritten in full by WriteAllTextAsync below.
                default: break; //nothing to do when there is already a file
            }

            var file = await _folder.GetFileAsync(_filename);
            await file.WriteAllTextAsync(content);
            Logger.Debug("Saved in {0} data : {1}", _filename, content);
        }

        public async Task DeleteAsync()
        {
            Logger.Debug("Delete {0}", _filename);
            var exists = await _folder.CheckExistsAsync(_filename);
            // Nothing is done when the name is missing or is a folder.
            if(exists == ExistenceCheckResult.FileExists)
            {
                var file = await _folder.GetFileAsync(_filename);
                await file.DeleteAsync();
            }

        }
    }
}
