// Stand-in for Xam.Plugins.Settings 2.x: CrossSettings.Current, the app's settings on the stand-in phone.
using Plugin.Settings.Abstractions;

namespace Plugin.Settings
{
	public static class CrossSettings
	{
		public static ISettings Current { get; } = new FileSettings();
	}
}
