/*
 * Keeps the version number as decimal text under one key of a key-value repository.
 */
using NormeZo.VersionManager.Repositories;

namespace NormeZo.VersionManager.Storage
{
	public class RepositoryVersionStorage : IVersionStorage
	{
		const int DEFAULT_VERSION_VALUE = 0;
		readonly IKeyValueRepository _repository;
		readonly string _versionStorageKey;

		public RepositoryVersionStorage (IKeyValueRepository repository, string versionStorageKey)
		{
			_repository = repository;
			_versionStorageKey = versionStorageKey;
		}

		public void Save(int version)
		{
			_repository.SetValue (_versionStorageKey, string.Format("{0}",version));
		}

		public int Load()
		{
			// An absent key reads as "0", and text that does not parse as an int, such as "v2",
			// also gives version 0.
			var versionString = _repository.GetValue (_versionStorageKey, string.Format ("{0}", DEFAULT_VERSION_VALUE));
			int version;
			if (int.TryParse (versionString, out version)) 
			{
				return version;
			}
			return DEFAULT_VERSION_VALUE;
		}

		public void Remove()
		{
			_repository.Remove(_versionStorageKey);
		}
	}
}
