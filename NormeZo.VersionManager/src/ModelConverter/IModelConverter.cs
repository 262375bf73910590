/*
 * Turns a model of the previous version into this version's model.
 */
using NormeZo.VersionManager.Model;

namespace NormeZo.VersionManager.ModelConverter
{
	public interface IModelConverter
	{
		IVersionedModel UpgradeFromPreviousVersion(IVersionedModel versionedObject);
	}
}
