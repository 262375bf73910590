/*
 * Places a serializer in front of a string store so that values of T are persisted as text, with
 * JSON as the default. Load and save log failures and return default(T) or a finished task instead
 * of throwing. Delete is passed straight through.
 */
using System;
using System.Threading.Tasks;
using NormeZo.Cache.Data;
using NormeZo.Cache.Data.DataSerializers;
using Serilog;

namespace NormeZo.Cache.Data.DataStores
{
    /// <summary>
    /// A data store that can store serialized data.
    /// </summary>
    public class SerializedDataStore<T> : IDataStore<T>
    {
        private readonly ILogger _logger = Log.ForContext<SerializedDataStore<T>>();
        private readonly IDataStore<string> _dataStore;
        private readonly IDataSerializer<T> _serializer;

        public SerializedDataStore(IDataStore<string> dataStore):this(dataStore, new JSONDataSerializer<T>()){}


        public SerializedDataStore(IDataStore<string> dataStore, IDataSerializer<T> serializer)
        {
            _dataStore = dataStore;
            _serializer = serializer;
        }

        public async Task<T> LoadAsync()
        {
            T result;
            try
            {
                var serialized = await _dataStore.LoadAsync();
                // A null from the inner store, which is what the PCLStorage store returns for a
                // missing file, goes straight to the serializer, and any exception ends in the
                // catch below.
                result = _serializer.Deserialize(serialized);
            }
            catch(Exception e)
            {
                _logger.Error("Can't load data from {}, reason : {}", _dataStore, e.Message);
                // For reference types this is null, so callers see the same result for a missing
                // entry and a failed load.
                result = default(T);
            }
            return result; 
        }

        public Task SaveAsync(T data)
        {
            try 
            {
                var serialized = _serializer.Serialize(data);
                // Only synchronous errors, such as serialization failing, are caught here. A
                // failure inside the returned save task reaches whoever awaits it.
                return _dataStore.SaveAsync(serialized);
            }
            catch(Exception e)
            {
                _logger.Error("Can't save data to {}, reason : {}", _dataStore, e.Message);
                return Task.FromResult(default(T));
            }
        }

        public Task DeleteAsync()
        {
            return _dataStore.DeleteAsync();
        }
    }
}
