/*
 * Loads the stored model, upgrades it through each later version's converter, and saves models
 * under their version. The version storage holds the last saved version number, the object
 * storages hold each version's data, and the converters are keyed by the version they produce.
 * Initialize must run before any other call.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NormeZo.VersionManager.ModelConverter;
using NormeZo.VersionManager.Model;
using NormeZo.VersionManager.Storage;

namespace NormeZo.VersionManager
{
	public class ModelVersionManager<T> : IModelVersionManager<T> where T : IVersionedModel
	{
		IVersionStorage _versionStorage;
		IDictionary<int, IVersionedObjectStorage> _versionedObjectStorages;
		IDictionary<int, IModelConverter> _versionConverters;

		public event EventHandler<ModelConvertedEventArgs> ModelConverted;

		public void Initialize(IVersionStorage versionStorage, IDictionary<int, IVersionedObjectStorage> versionedObjectStorages, IDictionary<int, IModelConverter> versionConverters)
		{
			_versionStorage = versionStorage;
			_versionedObjectStorages = versionedObjectStorages;
			_versionConverters = versionConverters;
		}



		public void Save(T objectToSave)
		{
			var version = objectToSave.Version;
			_versionStorage.Save(version);
			_versionedObjectStorages[version].Save(objectToSave);
		}

		public T LoadLastVersion()
		{
			var currentVersion = _versionStorage.Load();
			IVersionedModel loadedObject = null;
			if (_versionedObjectStorages.ContainsKey(currentVersion))
			{
				loadedObject = _versionedObjectStorages[currentVersion].Load();
			}
			// With ascending keys, as the builders' sorted dictionaries give, this runs each
			// converter above the stored version in order: a stored version of 1 with registered
			// versions 1, 2 and 3 runs converter 2, then converter 3.
			var convertersToApply = _versionConverters.SkipWhile(arg => arg.Key <= currentVersion);
			foreach (var convertersToApplyPair in convertersToApply)
			{
				loadedObject = convertersToApplyPair.Value.UpgradeFromPreviousVersion(loadedObject);
			}


			// Nothing stored and nothing produced by the converters yields a fresh default model.
			if (loadedObject == null)
			{
				loadedObject = Activator.CreateInstance<T>();
			}
			// An upgraded or fresh model is saved under its new version before listeners are
			// notified.
			if (currentVersion != loadedObject.Version)
			{
				Save((T)loadedObject);
				NotifyModelConverted(currentVersion, loadedObject.Version);
			}

			return (T)loadedObject;
		}

		public void Clean(int version = -1)
		{
			// -1 cleans every registered storage; any other version cleans only that one and is
			// ignored if it is not registered.
			if (version == -1)
			{
				foreach (var storage in _versionedObjectStorages.Values)
				{
					storage.Clean();
				}
			}
			else
			{
				if (_versionedObjectStorages.ContainsKey(version))
				{
					_versionedObjectStorages[version].Clean();
				}

			}
		}

		public void Remove()
		{
			foreach (var storage in _versionedObjectStorages.Values)
			{
				storage.Remove();
			}

			_versionStorage.Remove();
		}

		void NotifyModelConverted(int oldVersion, int newVersion)
		{
			// Copying the delegate means a handler removed on another thread between the check and
			// the call cannot cause a null invocation.
			var localModelConverted = ModelConverted;
			if (localModelConverted == null)
			{
				return;
			}
			var storageOld = _versionedObjectStorages.ContainsKey(oldVersion)
				? _versionedObjectStorages[oldVersion]
				: null;
			var storageNew = _versionedObjectStorages.ContainsKey(newVersion)
				? _versionedObjectStorages[newVersion]
				: null;
			localModelConverted(this, new ModelConvertedEventArgs(oldVersion, storageOld, newVersion, storageNew));
		}
	}
}
