// Stand-in phone class for NormeZo.CrossDevice.Droid's Android AppShortcutsService (AppShortcuts/AppShortcutsService.cs):
// the same class, name and namespace. The stand-in phone's launcher shows no shortcuts.
namespace NormeZo.CrossDevice.AppShortcuts
{
    public class AppShortcutsService : IAppShortcutsService
    {
    }
}
