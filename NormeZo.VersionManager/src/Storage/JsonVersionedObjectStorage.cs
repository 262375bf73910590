/*
 * Stores one version's model as JSON under a fixed key in a key-value repository and deserializes
 * it back into the registered type T.
 */
using System;
using Newtonsoft.Json;
using NormeZo.VersionManager.Model;
using NormeZo.VersionManager.Repositories;

namespace NormeZo.VersionManager.Storage
{
	public class JsonVersionedObjectStorage<T> : IVersionedObjectStorage where T : IVersionedModel
	{
		const string DEFAULT_SERIALIZED_MODEL = "";
		readonly IKeyValueRepository _repository;
		readonly JsonSerializerSettings _jsonSerializerSettings;
		readonly string _storageKey;

		public JsonVersionedObjectStorage(IKeyValueRepository repository, string storageKey, JsonSerializerSettings jsonSerializerSettings)
		{
			_repository = repository;
			_storageKey = storageKey;
			_jsonSerializerSettings = jsonSerializerSettings;
		}

		/// <summary>
		/// Auto writes type names only where the runtime type differs from the declared one, and
		/// Replace makes deserialization replace collections instead of adding to them.
		/// </summary>
		public JsonVersionedObjectStorage(IKeyValueRepository repository, string storageKey) 
			: this(repository, storageKey, new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.Auto, ObjectCreationHandling = ObjectCreationHandling.Replace})
		{
		}

		public void Save(IVersionedModel objectToStore)
		{
			var serialized = JsonConvert.SerializeObject(objectToStore, _jsonSerializerSettings);
			_repository.SetValue(_storageKey, serialized);
		}

		public IVersionedModel Load()
		{
			// An absent key yields the default text, which is deserialized the same way as stored
			// data.
			var data = _repository.GetValue(_storageKey, DEFAULT_SERIALIZED_MODEL);
			return JsonConvert.DeserializeObject<T>(data, _jsonSerializerSettings);
		}

		public void Clean()
		{
			// Only an existing entry is reset, to the JSON of default(T), which is null for class
			// models; an absent key stays absent.
			if (_repository.Contains(_storageKey))
			{
				var serialization = JsonConvert.SerializeObject(default(T), _jsonSerializerSettings);
				_repository.SetValue(_storageKey, serialization);
			}
		}

		public void Remove()
		{
			_repository.Remove(_storageKey);
		}
	}
}
