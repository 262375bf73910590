// Stand-in for Xam.Plugins.Settings 2.x: the settings interface (generic API) the project calls.
namespace Plugin.Settings.Abstractions
{
	public interface ISettings
	{
		T GetValueOrDefault<T>(string key, T defaultValue = default(T));

		void AddOrUpdateValue<T>(string key, T value);

		void Remove(string key);

		bool Contains(string key);
	}
}
