/*
 * Persists the single version number the stored model was last saved under.
 */
namespace NormeZo.VersionManager.Storage
{
	public interface IVersionStorage
	{
		void Save(int version);
		int Load();
		void Remove();
	}
}
