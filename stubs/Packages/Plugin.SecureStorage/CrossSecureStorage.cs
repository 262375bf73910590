// Stand-in for sameerIOTApps.Plugin.SecureStorage: CrossSecureStorage.Current, the phone's secure
// store. Values are kept as JSON in securestorage.json in the app's data folder
// (StandIns.DataFolder), so they survive a restart.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Plugin.SecureStorage.Abstractions;

namespace Plugin.SecureStorage
{
	public static class CrossSecureStorage
	{
		public static ISecureStorage Current { get; } = new FileSecureStorage();
	}

	internal class FileSecureStorage : ISecureStorage
	{
		const string FILE_NAME = "securestorage.json";

		readonly object _lock = new object();
		string _loadedPath;
		Dictionary<string, string> _values;

		public string GetValue(string key, string defaultValue = null)
		{
			lock (_lock)
			{
				string value;
				return Load().TryGetValue(key, out value) ? value : defaultValue;
			}
		}

		public bool SetValue(string key, string value)
		{
			lock (_lock)
			{
				Load()[key] = value;
				Save();
				return true;
			}
		}

		public bool DeleteKey(string key)
		{
			lock (_lock)
			{
				if (!Load().Remove(key))
					return false;
				Save();
				return true;
			}
		}

		public bool HasKey(string key)
		{
			lock (_lock)
				return Load().ContainsKey(key);
		}

		// Reads the file again when the data folder changed since the last read.
		Dictionary<string, string> Load()
		{
			var path = StandIns.DataFolder.File(FILE_NAME);
			if (path != _loadedPath)
			{
				_values = File.Exists(path)
					? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path))
					: new Dictionary<string, string>();
				_loadedPath = path;
			}
			return _values;
		}

		void Save() => File.WriteAllText(_loadedPath, JsonConvert.SerializeObject(_values, Formatting.Indented));
	}
}
