/*
 * Sets up OAuth2 session handling. The config provider takes its settings from the platform
 * configuration. The session manager is then built from that provider, the basic HTTP service, the
 * session storage and the additional parameters. It is wrapped in
 * FilterProtectedOAuth2SessionManager together with the lifecycle auth filter. That wrapper is
 * what every IOAuth2SessionManager consumer receives, including the OAuth2-enabled clients in
 * NetModule.
 */
using Autofac;
using NormeZo.Net;
using NormeZo.Net.OAuth.Services.Parameters;
using NormeZo.Net.OAuth2;
using NormeZo.Net.OAuth2.Services;
using NormeZo.Net.OAuth2.Services.OAuth2ConfigProviders;
using prinevio.Sources.Services.Auth.Filters;
using prinevio.Sources.Services.LoginValteren;
using prinevio.Sources.Services.Net.OAuth2;
using prinevio.Sources.Services.Platform;
using SeldeTo.Connect.Builders;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class OAuth2Module : Module
    {
        public const string DEFAULT_SESSION_STORAGE_SERVICE_KEY = "Default";

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<OAuth2AdditionalParameters>()
                .As<IOAuth2AdditionalParameters>()
                .SingleInstance();

            builder.RegisterType<ModifiableOAuth2ConfigProvider>()
                .AsSelf()
                .OnActivating(c =>
                {
                    // OnActivating runs before the instance is handed out, so Config is already
                    // set on first use. As a singleton, the copy happens only once.
                    var platformConfig = c.Context.Resolve<IIxsaVexPlatformConfiguration>();

                    c.Instance.Config = platformConfig.OAuth2Config;
                })
                .SingleInstance();

            builder.Register(c =>
            {
                // DoRestoreSession is set to false on the factory before CreateSessionManager is
                // called, so the setting applies to the manager it creates.
                var sessionManagerFactory = new OAuth2SessionManagerFactory(c.Resolve<NodaTime.IClock>())
                {
                    DoRestoreSession = false
                };

                // The manager uses the named basic HTTP service, which has no OAuth2, because the
                // default IHttpService itself depends on IOAuth2SessionManager.
                var sessionManager = sessionManagerFactory.CreateSessionManager(
                    c.Resolve<ModifiableOAuth2ConfigProvider>(),
                    c.ResolveNamed<IHttpService>(NetModule.BASIC_HTTP_SERVICE_NAME),
                    c.Resolve<ISessionStorageService>(),
                    c.Resolve<IOAuth2AdditionalParameters>()
                );

                var authFilter = c.Resolve<ILifecycleAuthFilterService>();

                return new FilterProtectedOAuth2SessionManager(sessionManager, authFilter);
            })
            .SingleInstance()
            .As<IOAuth2SessionManager>();

             builder.Register(c =>
            {
                // One registration is exposed both as the default ISessionStorageService and under
                // the "Default" name, so both lookups return the same singleton instance.
                var sessionStorageService = new SessionStorageServiceBuilder()
                .WithSecuredVersionManager()
                .Build();

                return sessionStorageService;
            })
            .As<ISessionStorageService>()
            .Named<ISessionStorageService>(DEFAULT_SESSION_STORAGE_SERVICE_KEY)
            .SingleInstance();
        }
    }
}
