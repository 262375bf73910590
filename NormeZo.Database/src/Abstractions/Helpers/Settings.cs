// Helpers/Settings.cs
using Plugin.Settings.Abstractions;

namespace NormeZo.Database.Abstractions.Helpers
{
  public static class Settings
  {


    #region Setting Constants

    /// <summary>
    /// Key under which GeneralSettings keeps its single string value.
    /// </summary>
    private const string SettingsKey = "settings_key";
    private static readonly string SettingsDefault = string.Empty;

    #endregion

    private static ISettings AppSettings
    {
      get
      {
        // Resolved on every access, so each read and write goes to the current platform settings
        // store.
        return Plugin.Settings.CrossSettings.Current;
      }
    }

    public static string GeneralSettings
    {
      get
      {
        // Yields an empty string until something has been stored under the key.
        return AppSettings.GetValueOrDefault (SettingsKey, SettingsDefault);
      }
      set
      {
        AppSettings.AddOrUpdateValue (SettingsKey, value);
      }
    }
  }
}
