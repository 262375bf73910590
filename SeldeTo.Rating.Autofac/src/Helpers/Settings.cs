using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace SeldeTo.Rating.Autofac.Helpers
{
    /// <summary>
    /// This is the Settings static class that can be used in your Core solution or in any
    /// of your client applications. All settings are laid out the same exact way with getters
    /// and setters.
    /// </summary>
    public static class Settings
    {
        private static readonly string SettingsDefault = string.Empty;

        #region Setting Constants

        private const string SettingsKey = "settings_key";

        #endregion

        /// <summary>
        /// Read on every access rather than cached, so the current platform settings store is
        /// always used.
        /// </summary>
        private static ISettings AppSettings =>
            CrossSettings.Current;

        public static string GeneralSettings
        {
            // Returns an empty string until a value has been stored under the key.
            get => AppSettings.GetValueOrDefault(SettingsKey, SettingsDefault);
            set => AppSettings.AddOrUpdateValue(SettingsKey, value);
        }
    }
}
