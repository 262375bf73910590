/*
 * Adapts the settings plugin store to the key-value repository contract. Values are stored as
 * strings, SetValue overwrites an existing key, and GetValue returns the given default when the
 * key is absent.
 */
using System;
using Plugin.Settings.Abstractions;
using NormeZo.SecureStorage;

namespace NormeZo.VersionManager.Repositories
{
	public class SettingsRepositoryAdapter : IKeyValueRepository
	{
		readonly ISettings _settings;

		public SettingsRepositoryAdapter(ISettings settings)
		{
			_settings = settings;
		}

		public bool Contains(string key)
		{
			return _settings.Contains(key);
		}

		public string GetValue(string key, string defaultValue)
		{
			return _settings.GetValueOrDefault(key, defaultValue);
		}

		public void Remove(string key)
		{
			_settings.Remove(key);
		}

		public void SetValue(string key, string newValue)
		{
			_settings.AddOrUpdateValue(key, newValue);
		}
	}
}
