namespace NormeZo.CrossDevice.AppShortcuts
{
    /// <summary>
    /// Shortcuts to the app shown by the launcher.
    /// </summary>
    public interface IAppShortcutsService
    {
    }
}
