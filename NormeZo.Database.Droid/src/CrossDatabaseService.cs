/*
 * Lazily creates and hands out the single Android ISQLitePlatformService behind a static property,
 * building it on the first read of SQLitePlatformService.
 */
using System;
using System.Linq;
using NormeZo.Database.SQLite;

namespace NormeZo.Database
{
    public static class CrossDatabaseService
    {
        /// <summary>
        /// With PublicationOnly, concurrent first reads may each run the factory, but only one
        /// result is kept and returned to all callers. A factory exception is not cached, so a
        /// later read tries again.
        /// </summary>
        static Lazy<ISQLitePlatformService> _sqlitePlatformService =
            new Lazy<ISQLitePlatformService>(CreateSQLitePlatformService, System.Threading.LazyThreadSafetyMode.PublicationOnly);


        private static ISQLitePlatformService CreateSQLitePlatformService()
        {
            return new SQLitePlatformService();
        }

        public static ISQLitePlatformService SQLitePlatformService
        {
            get { return Instance<ISQLitePlatformService>(_sqlitePlatformService); }
        }

        /// <summary>
        /// A null lazy value is turned into the reference-assembly error instead of being returned.
        /// </summary>
        static T Instance<T>(Lazy<T> lazy) where T : class
        {
            if (lazy.Value == null)
                throw NotImplementedInReferenceAssembly();
            return lazy.Value;
        }

        /// <summary>
        /// It returns the exception rather than throwing it, so call sites write "throw".
        /// </summary>
        internal static Exception NotImplementedInReferenceAssembly()
        {
            return new NotImplementedException("This functionality is not implemented in the portable version of this assembly. You should reference the Nuget package from your main application project in order to reference the plateform-specific implementation");
        }
    }
}
