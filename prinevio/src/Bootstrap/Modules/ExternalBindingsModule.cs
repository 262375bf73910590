/*
 * Binds platform plugins and library singletons to interfaces, so the container hands out the same
 * objects their static accessors expose.
 */
using Autofac;
using GalaSoft.MvvmLight.Messaging;
using NodaTime;
using PCLStorage;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Plugin.SecureStorage;
using Plugin.SecureStorage.Abstractions;
using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class ExternalBindingsModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // RegisterInstance reads CrossSettings.Current now, while the module loads; the
            // lambdas further down defer their read until first resolve.
            builder.RegisterInstance(CrossSettings.Current)
                .As<ISettings>()
                .SingleInstance();

            // For services not using IoC to consume it.
            builder.RegisterInstance(Messenger.Default)
                .As<IMessenger>()
                .SingleInstance();

            builder.RegisterInstance(SystemClock.Instance)
                .As<IClock>()
                .SingleInstance();
            
            builder.RegisterInstance(FileSystem.Current)
                .As<IFileSystem>()
                .SingleInstance();

            // Read lazily on first resolve, then kept as the single instance.
            builder.Register(c => CrossSecureStorage.Current)
                   .As<ISecureStorage>()
                   .SingleInstance();

            builder.Register(c => CrossFingerprint.Current)
                   .As<IFingerprint>()
                   .SingleInstance();
        }
    }
}
