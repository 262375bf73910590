/*
 * Wires the configuration services as singletons: the Firebase provider is registered under a key
 * so ConfigurationService can be built around it, while AppConfigurationManager and the
 * remote-config plugin instance are exposed through their interfaces.
 */
using Autofac;
using SeldeTo.Core.Services.Logging;
using SeldeTo.Core.Services.Version;
using prinevio.Sources.Model.Configuration;
using prinevio.Sources.Services.Configuration;
using prinevio.Sources.Services.Configuration.Firebase;
using NormeZo.Firebase.RemoteConfig;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class ConfigurationModule : Module
    {
        private static readonly string FirebaseConfigProvider = "FIREBASE_CONFIG_PROVIDER";

        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            builder.RegisterType<ConfigurationAppVersionBoundsProvider>()
                .As<IAppVersionBoundsProvider>()
                .SingleInstance();
            
            // Also registered as plain IConfigurationProvider, but the later ConfigurationService
            // registration becomes Autofac's default for that interface, so an unnamed resolve
            // returns ConfigurationService and this instance is reached by name or through a
            // collection resolve.
            builder.RegisterType<FirebaseConfigurationProvider>()
                .Named<IConfigurationProvider>(FirebaseConfigProvider)
                .As<IConfigurationProvider>()
                .SingleInstance();
            
            builder.Register(c =>
                {
                    var firebaseProvider = c.ResolveNamed<IConfigurationProvider>(FirebaseConfigProvider);
                    return new ConfigurationService(firebaseProvider);
                })
                .As<IConfigurationProvider>()
                .As<IConfigurationService>()
                .SingleInstance();
            
            // One shared instance answers all three interfaces.
            builder.RegisterType<AppConfigurationManager>()
                .As<IAppConfiguration>()
                .As<ILogConfigManager>()
                .As<IAppConfigurationManager>()
                .SingleInstance();

            // CrossFirebaseRemoteConfig.Current is read once, while this module loads, not at
            // resolve time.
            builder.RegisterInstance(CrossFirebaseRemoteConfig.Current)
                .As<IFirebaseRemoteConfig>()
                .SingleInstance();
        }
    }
}
