/*
 * An older settings-only storage that keeps one version's model as JSON under a fixed settings
 * key. Its version storage lets Save record the model's version and Remove clear the version
 * record, on top of what the manager does.
 */
using System;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;
using NormeZo.VersionManager.Model;

namespace NormeZo.VersionManager.Storage
{
	[Obsolete("Replaced by JsonVersionedObjectStorage. This class will be removed in future releases.")]
	public class SettingsVersionedObjectStorage<T>:IVersionedObjectStorage where T:IVersionedModel
	{
		const string DEFAULT_SERIALIZED_MODEL = "";
		readonly IVersionStorage _versionStorage;
		readonly ISettings _settings;
		readonly JsonSerializerSettings _jsonSerializerSettings;
		readonly string _storageName;
		public SettingsVersionedObjectStorage(IVersionStorage versionStorage, ISettings settings, string storageName, JsonSerializerSettings jsonSerializerSettings)
		{
			_versionStorage = versionStorage;
			_settings = settings;
			_storageName = storageName;
			_jsonSerializerSettings = jsonSerializerSettings;
		}

		/// <summary>
		/// These defaults write type names where the runtime type differs from the declared one,
		/// and they replace collections on deserialization instead of appending to them.
		/// </summary>
		public SettingsVersionedObjectStorage (IVersionStorage versionStorage, ISettings settings, string storageName) 
			: this (versionStorage, settings, storageName, new JsonSerializerSettings() { TypeNameHandling = TypeNameHandling.Auto, ObjectCreationHandling = ObjectCreationHandling.Replace })
		{
		}
		
		public void Save(IVersionedModel objectToStore)
		{
			var versionedObject = objectToStore;
			var serialized = JsonConvert.SerializeObject(versionedObject, _jsonSerializerSettings);
			_settings.AddOrUpdateValue (_storageName, serialized);

			// The object is written first and then its version, so the record matches the last
			// object saved here.
			_versionStorage.Save(objectToStore.Version);
		}

		public IVersionedModel Load()
		{
			var data = _settings.GetValueOrDefault (_storageName, DEFAULT_SERIALIZED_MODEL);
			return JsonConvert.DeserializeObject<T>(data, _jsonSerializerSettings);

		}

		public void Clean()
		{
			if (_settings.Contains(_storageName))
			{
				var serialization = JsonConvert.SerializeObject(default(T), _jsonSerializerSettings);
				_settings.AddOrUpdateValue(_storageName, serialization);
			}
		}

		public void Remove()
		{
			// Removing any one version's storage clears the shared version record, so a later load
			// sees no saved version.
			_versionStorage.Remove();
			_settings.Remove (_storageName);
		}
	}
}
