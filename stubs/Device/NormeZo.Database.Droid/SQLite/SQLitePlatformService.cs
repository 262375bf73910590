// Stand-in phone class for NormeZo.Database.Droid's Android SQLitePlatformService (SQLite/SQLitePlatformService.cs):
// the same class, name and namespace. On Android it hands out SQLite.Net's Android platform; here
// SQLite runs through sqlite-net (behind the SQLite.Net stand-in), which brings the native SQLite of
// this machine and needs nothing from the platform object.
using SQLite.Net.Interop;

namespace NormeZo.Database.SQLite
{
    public class SQLitePlatformService : ISQLitePlatformService
    {
        public SQLitePlatformService()
        {
            SQLitePlatform = new MachineSQLitePlatform();
        }

        public ISQLitePlatform SQLitePlatform { get; private set; }

        private class MachineSQLitePlatform : ISQLitePlatform
        {
        }
    }
}
