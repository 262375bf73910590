/*
 * Declares the contract for saving a versioned model and loading its newest form, upgrading older
 * stored data; Initialize must supply the storages and converters before any other call.
 */
using System;
using System.Collections.Generic;
using NormeZo.VersionManager.ModelConverter;
using NormeZo.VersionManager.Model;
using NormeZo.VersionManager.Storage;

namespace NormeZo.VersionManager
{
	public interface IModelVersionManager<T> where T:IVersionedModel
	{
		event EventHandler<ModelConvertedEventArgs> ModelConverted;
		void Initialize(IVersionStorage versionStorage, IDictionary<int, IVersionedObjectStorage> versionedObjectStorages, IDictionary<int, IModelConverter> versionConverters);
		void Save(T objectToSave);
		T LoadLastVersion();
		void Clean(int version = -1);
		void Remove();
	}
}
