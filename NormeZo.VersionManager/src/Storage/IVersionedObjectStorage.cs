/*
 * Saves, loads, resets and deletes the serialized model of one registered version.
 */
using NormeZo.VersionManager.Model;

namespace NormeZo.VersionManager.Storage
{
	public interface IVersionedObjectStorage
	{
		void Save(IVersionedModel objectToStore);
		IVersionedModel Load();
		void Clean();
		void Remove();
	}
}
