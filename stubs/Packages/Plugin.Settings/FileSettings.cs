// Stand-in for Xam.Plugins.Settings 2.x: the platform settings store. Values are kept as JSON in
// settings.json in the app's data folder (StandIns.DataFolder), so they survive a restart.
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Plugin.Settings.Abstractions;

namespace Plugin.Settings
{
	internal class FileSettings : ISettings
	{
		const string FILE_NAME = "settings.json";

		readonly object _lock = new object();
		string _loadedPath;
		JObject _values;

		public T GetValueOrDefault<T>(string key, T defaultValue = default(T))
		{
			lock (_lock)
			{
				JToken token;
				return Load().TryGetValue(key, out token) ? token.ToObject<T>() : defaultValue;
			}
		}

		public void AddOrUpdateValue<T>(string key, T value)
		{
			lock (_lock)
			{
				Load()[key] = value == null ? JValue.CreateNull() : JToken.FromObject(value);
				Save();
			}
		}

		public void Remove(string key)
		{
			lock (_lock)
			{
				if (Load().Remove(key))
					Save();
			}
		}

		public bool Contains(string key)
		{
			lock (_lock)
				return Load().ContainsKey(key);
		}

		// Reads the file again when the data folder changed since the last read.
		JObject Load()
		{
			var path = StandIns.DataFolder.File(FILE_NAME);
			if (path != _loadedPath)
			{
				_values = File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
				_loadedPath = path;
			}
			return _values;
		}

		void Save() => File.WriteAllText(_loadedPath, _values.ToString(Formatting.Indented));
	}
}
