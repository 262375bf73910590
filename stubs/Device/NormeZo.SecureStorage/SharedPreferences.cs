// Stand-in for Android's SharedPreferences, used by the stand-in phone classes of NormeZo.SecureStorage: a named
// preferences file of string values, kept as JSON in shared_prefs/<name>.json in the phone's data
// folder (StandIns.DataFolder), as Android keeps them in the app's shared_prefs folder. Each change
// is written at once, as Commit does.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace StandIns
{
	internal class SharedPreferences
	{
		private static readonly object _lock = new object();
		private readonly string _name;

		public SharedPreferences(string name)
		{
			_name = name;
		}

		public bool Contains(string key)
		{
			lock (_lock)
				return Load().ContainsKey(key);
		}

		public string GetString(string key, string defaultValue)
		{
			lock (_lock)
			{
				string value;
				return Load().TryGetValue(key, out value) ? value : defaultValue;
			}
		}

		public void PutStrings(IDictionary<string, string> values)
		{
			lock (_lock)
			{
				var all = Load();
				foreach (var value in values)
					all[value.Key] = value.Value;
				Save(all);
			}
		}

		public void Remove(params string[] keys)
		{
			lock (_lock)
			{
				var all = Load();
				foreach (var key in keys)
					all.Remove(key);
				Save(all);
			}
		}

		public void Clear()
		{
			lock (_lock)
				Save(new Dictionary<string, string>());
		}

		private string FilePath =>
			Path.Combine(Directory.CreateDirectory(DataFolder.File("shared_prefs")).FullName, _name + ".json");

		private Dictionary<string, string> Load()
		{
			var path = FilePath;
			return File.Exists(path)
				? JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(path))
				: new Dictionary<string, string>();
		}

		private void Save(Dictionary<string, string> values) =>
			File.WriteAllText(FilePath, JsonConvert.SerializeObject(values, Formatting.Indented));
	}
}
