/*
 * Exposes one string value kept in the shared cross-platform settings under SettingsKey. Reading
 * returns SettingsDefault when nothing is stored, and assigning creates or overwrites the entry.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace SeldeTo.Rating.Helpers
{
    public static class Settings
    {
        private const string SettingsKey = "settings_key";

        static readonly string SettingsDefault = string.Empty;

        private static ISettings AppSettings => CrossSettings.Current;

        public static string GeneralSettings
        {
            get 
            {
                return AppSettings.GetValueOrDefault(SettingsKey, SettingsDefault);
            }
            set
            {
                AppSettings.AddOrUpdateValue(SettingsKey, value);
            }
        }
    }
}
