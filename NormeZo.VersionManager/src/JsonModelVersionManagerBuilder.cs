/*
 * Collects per-version object storages and converters, then hands them to a ModelVersionManager.
 * Each Register call creates an instance of the model type to read its Version. It then files a
 * JSON object storage and the converter under that number in sorted dictionaries, so version order
 * follows key order. Storages use the default repository, a repository the caller gives, or a
 * secure-storage adapter. Build passes these same dictionary instances and the version storage to
 * the manager.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Plugin.Settings.Abstractions;
using NormeZo.SecureStorage;
using NormeZo.VersionManager.ModelConverter;
using NormeZo.VersionManager.Model;
using NormeZo.VersionManager.Repositories;
using NormeZo.VersionManager.Storage;

namespace NormeZo.VersionManager
{
	public class JsonModelVersionManagerBuilder 
	{
		readonly IVersionStorage _versionStorage;
		readonly IKeyValueRepository _repository;
		readonly JsonSerializerSettings _jsonSettings;
		/// <summary>
		/// Not readonly because WithSecureStorage sets it, or the first secured registration fills
		/// it lazily.
		/// </summary>
		ISecureStorageService _secureStorage;


		/// <summary>
		/// Model data and the version number both live in the same settings store, through the
		/// repository adapter and a settings-backed version storage.
		/// </summary>
		public JsonModelVersionManagerBuilder(string versionStorageKey, ISettings settings, JsonSerializerSettings jsonSettings = null) : this(new SettingsRepositoryAdapter(settings), new SettingsVersionStorage(settings, versionStorageKey), jsonSettings)
		{
		}

		public JsonModelVersionManagerBuilder (IKeyValueRepository modelRepository, string versionStorageKey, ISettings settings, JsonSerializerSettings jsonSettings = null) :this(modelRepository, new SettingsVersionStorage(settings, versionStorageKey), jsonSettings)
		{
		}
		
		public JsonModelVersionManagerBuilder (IKeyValueRepository modelRepository, IVersionStorage versionStorage, JsonSerializerSettings jsonSettings = null) 
		{
			_repository = modelRepository;
			_versionStorage = versionStorage;
			_jsonSettings = jsonSettings;
		}

		public JsonModelVersionManagerBuilder WithSecureStorage(ISecureStorageService secureStorage)
		{
			_secureStorage = secureStorage;
			return this;
		}


		readonly IDictionary<int, IVersionedObjectStorage> _versionedObjectStorages = new SortedDictionary<int, IVersionedObjectStorage>(); 
		readonly IDictionary<int, IModelConverter> _versionConverters = new SortedDictionary<int, IModelConverter>();
		public JsonModelVersionManagerBuilder Register<T>(string storageKey, IKeyValueRepository modelRepository, IModelConverter converter) where T : IVersionedModel
		{
			// T needs a public parameterless constructor; Add throws ArgumentException when the
			// same version is registered twice.
			var version = Activator.CreateInstance<T>().Version;
			_versionedObjectStorages.Add(version, new JsonVersionedObjectStorage<T>(modelRepository, storageKey, _jsonSettings));
			_versionConverters.Add(version, converter);
			return this;
		}

		public JsonModelVersionManagerBuilder Register<T>(string storageKey, IModelConverter converter, bool isSecuredStorage) where T : IVersionedModel
		{
			if (isSecuredStorage)
			{
				if (_secureStorage == null)
				{
					// Falls back to the platform-wide service and keeps it, so later secured
					// registrations reuse it.
					_secureStorage = CrossSecureStorageServices.Current;
				}
				return Register<T>(storageKey, new SecureStorageRepositoryAdapter(_secureStorage), converter);
			}
			else
			{
				return Register<T>(storageKey, _repository, converter);
			}
		}

		public JsonModelVersionManagerBuilder Register<T>(string storageKey, IModelConverter converter) where T : IVersionedModel
		{
			return Register<T>(storageKey, converter, false);
		}

		/// <summary>
		/// For the lowest version, which has no older model to convert from.
		/// </summary>
		public JsonModelVersionManagerBuilder Register<T>(string storageKey) where T : IVersionedModel
		{
			return Register<T>(storageKey, null);
		}


		/// <summary>
		/// Registrations made after Build still reach the built manager, since Initialize keeps the
		/// dictionary references.
		/// </summary>
		public ModelVersionManager<T> Build<T>() where T : IVersionedModel
		{
			var modelVersionManager = new ModelVersionManager<T>();
			
			modelVersionManager.Initialize(_versionStorage, _versionedObjectStorages, _versionConverters);
			return modelVersionManager;
		}
	}
}
