/*
 * An older builder that keeps every model and the version number in one settings store. One
 * SettingsVersionStorage is shared by the manager and every object storage it creates, so saving
 * or removing an object also touches the version record. Build hands over the same dictionaries,
 * so later registrations reach managers already built.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;
using NormeZo.VersionManager.ModelConverter;
using NormeZo.VersionManager.Model;
using NormeZo.VersionManager.Storage;

namespace NormeZo.VersionManager
{
	[Obsolete("Replaced by JsonModelVersionManagerBuilder. This class will be removed in future releases.")]
	public class SettingsModelVersionManagerBuilder
	{
		readonly SettingsVersionStorage _versionStorage;
		readonly ISettings _settings;
		readonly JsonSerializerSettings _jsonSettings;
		public SettingsModelVersionManagerBuilder (string versionStorageKey, ISettings settings, JsonSerializerSettings jsonSettings = null)
		{
			_settings = settings;
			_jsonSettings = jsonSettings;
			_versionStorage = new SettingsVersionStorage (_settings, versionStorageKey);
		}

		readonly IDictionary<int, IVersionedObjectStorage> _versionedObjectStorages = new SortedDictionary<int, IVersionedObjectStorage>(); 
		readonly IDictionary<int, IModelConverter> _versionConverters = new SortedDictionary<int, IModelConverter>();
		public SettingsModelVersionManagerBuilder Register<T> (string storageKey, IModelConverter converter) where T : IVersionedModel
		{
			// T needs a public parameterless constructor; registering a version twice makes Add
			// throw ArgumentException.
			var version = Activator.CreateInstance<T>().Version;
			// Passes the builder's JSON settings as given, possibly null, instead of the storage's
			// defaults that write type names.
			_versionedObjectStorages.Add (version, new SettingsVersionedObjectStorage<T>(_versionStorage, _settings, storageKey, _jsonSettings));
			_versionConverters.Add (version, converter);
			return this;
		}

		public ModelVersionManager<T> Build<T> () where T : IVersionedModel
		{
			var modelVersionManager = new ModelVersionManager<T>();
			
			modelVersionManager.Initialize (_versionStorage,_versionedObjectStorages, _versionConverters);
			return modelVersionManager;
		}

	}
}
