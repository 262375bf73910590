/*
 * Registers one shared ISQLiteService in an Autofac container, built on the Android SQLite
 * platform taken from CrossDatabaseService when the module loads. The factory passes ISettings to
 * SQLiteService when the container can supply it, and otherwise uses the constructor that takes no
 * settings.
 */
using global::Autofac;
using Plugin.Settings;
using Plugin.Settings.Abstractions;
using NormeZo.Database.SQLite;
using NormeZo.IO;

namespace NormeZo.Database.Autofac
{
    public class CrossDatabaseModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // Read once at load time, so every resolution of the factory below captures this same
            // platform instance.
            var sqlitePlatformService = CrossDatabaseService.SQLitePlatformService;


            // SingleInstance makes the factory run at most once per container, so every caller
            // shares one service.
            builder.Register<SQLiteService>(
                c =>
                {
                    try
                    {
                        ISettings settings;
                        // If no ISettings is registered, or resolution inside this try throws
                        // DependencyResolutionException, control falls through to the constructor
                        // without settings.
                        if (c.TryResolve(out settings))
                            return new SQLiteService(c.Resolve<IDeviceFileSystem>(), settings, sqlitePlatformService);
                    }
                    catch (global::Autofac.Core.DependencyResolutionException)
                    {
                    }
                    return new SQLiteService(c.Resolve<IDeviceFileSystem>(), sqlitePlatformService);
                })
                .As<ISQLiteService>()
                .SingleInstance();
        }
    }
}
