/*
 * Keeps the version number as an int under one key of the settings plugin; Load returns 0 when no
 * version has been saved.
 */
using Plugin.Settings.Abstractions;

namespace NormeZo.VersionManager.Storage
{
	public class SettingsVersionStorage:IVersionStorage
	{
		const int DEFAULT_VERSION_VALUE = 0;
		readonly ISettings _settings;
		readonly string _storageName;
		public SettingsVersionStorage(ISettings settings, string storageName)
		{
			_settings = settings;
			_storageName = storageName;
		}

		public void Save(int version)
		{
			_settings.AddOrUpdateValue (_storageName, version);
		}

		public int Load()
		{
			return _settings.GetValueOrDefault (_storageName, DEFAULT_VERSION_VALUE);
		}

		public void Remove()
		{
			_settings.Remove(_storageName);
		}
	}
}
