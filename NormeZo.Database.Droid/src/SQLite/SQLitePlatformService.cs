/*
 * Creates the Xamarin Android SQLite.Net platform once in its constructor and exposes it through
 * ISQLitePlatformService.
 */
using SQLite.Net.Interop;
using SQLite.Net.Platform.XamarinAndroid;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using SQLite.Net;
namespace NormeZo.Database.SQLite
{
    public class SQLitePlatformService : ISQLitePlatformService
    {
        public SQLitePlatformService()
        {
			SQLitePlatform = new SQLitePlatformAndroid ();
        }

        public ISQLitePlatform SQLitePlatform { get; private set; }
    }
}
