/*
 * Wires local authentication (fingerprint, PIN code, eligibility, secure storage and auth
 * filtering) into Autofac, all as singletons. Several services receive their collaborators through
 * an Init call in OnActivated rather than their constructor, so that call runs once, right after
 * the single instance is created. The SessionControllerLocalAuthFilterService singleton is the
 * IAuthFilterService passed to both LocalAuthModeManager and PinCodeManager. The auto-activated
 * disconnecting handler supplies that filter's DisconnectingDelegate.
 */
using Autofac;
using prinevio.Sources.Model.PinCode;
using prinevio.Sources.Services.Auth;
using prinevio.Sources.Services.Auth.Filters;
using prinevio.Sources.Services.Auth.Filters.Handlers;
using prinevio.Sources.Services.Auth.Fingerprint;
using prinevio.Sources.Services.Auth.PinCode;
using prinevio.Sources.Services.Authenticated;
using prinevio.Sources.Services.StatusUpdate.Commons;
using System;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Services.Net.OAuth2.Extensions;
using NormeZo.Net.OAuth2;

namespace prinevio.Sources.Bootstrap.Modules
{
    /// <summary>
    /// The Init calls resolve ILoginNavigationService, ISessionManager and IOAuth2SessionManager,
    /// none of which this module registers, so the container must get them from another module.
    /// </summary>
    public class LocalAuthModule : Autofac.Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            // ILocalAuthEligibilityService
            builder.RegisterType<LocalAuthEligibilityService>()
                .As<ILocalAuthEligibilityService>()
                .SingleInstance();

            // ILocalAuthRepositoryService
            builder.RegisterType<SecureLocalAuthRepositoryService>()
                .As<ILocalAuthRepositoryService>()
                .SingleInstance();

            // ILocalAuthModeManager
            builder.RegisterType<LocalAuthModeManager>()
                .As<ILocalAuthModeManager>()
                .SingleInstance()
                .OnActivated(h =>
                {
                    // Resolved once at activation and captured by the lambda passed to Init below.
                    var sessionMan = h.Context.Resolve<IOAuth2SessionManager>();
                    // The lambda asks the session manager for the user id on each call, so the
                    // mode manager gets the user current at that call rather than the one present
                    // at activation.
                    h.Instance.Init(h.Context.Resolve<ILoginNavigationService>(), () => sessionMan.GetCurrentUserUid(),
                        h.Context.Resolve<IAuthFilterService>());
                });

            // AuthFilterService for sessionController
            builder.RegisterType<SessionControllerLocalAuthFilterService>()
                .As<IAuthFilterService>()
                .SingleInstance()
                .OnActivated(h =>
                {
                    h.Instance.Init(h.Context.Resolve<ILoginNavigationService>());
                    // The handler is an auto-activated singleton, so this resolves the same
                    // instance created when the container is built.
                    var filter = h.Context.Resolve<ILocalAuthDisconnectingHandler>();
                    // The method group binds to that handler instance, so the filter's disconnect
                    // decisions are delegated to it.
                    h.Instance.DisconnectingDelegate = filter.ShouldDisconnect;
                });

            // AuthFilterService for lifecycleController
            builder.RegisterType<LifecycleLocalAuthFilterService>()
                .As<ILifecycleAuthFilterService>()
                .SingleInstance()
                .OnActivated(h =>
                {
                    // 30 * 60 = 1800 seconds. The value is assigned before Init, so the timeout is
                    // already set when the filter is initialized.
                    h.Instance.Timeout = TimeSpan.FromSeconds(30 * 60); // 30 minutes
                    h.Instance.Init(h.Context.Resolve<ISessionManager>(), h.Context.Resolve<ILoginNavigationService>());
                });

            // LocalAuthDisconnectingHandler
            builder.RegisterType<LocalAuthDisconnectingHandler>()
                .As<ILocalAuthDisconnectingHandler>()
                .AutoActivate()
                .SingleInstance();

            // IFingerprintAuthService
            builder.RegisterType<FingerprintAuthService>()
                .As<IFingerprintAuthService>()
                .SingleInstance();

            // IPinCodeAuthService
            builder.RegisterType<PinCodeAuthService>()
                .As<IPinCodeAuthService>()
                .SingleInstance();

            // ILocalAuthService
            builder.RegisterType<LocalAuthServiceProxy>()
                .As<ILocalAuthService>()
                .As<ILocalAuthServiceProxy>()
                .SingleInstance();

            // IPinCodeStorageService
            builder.RegisterType<SecurePinCodeStorageService>()
                .As<IPinCodeStorageService>()
                .SingleInstance();

            // IPinCodeManager
            builder.RegisterType<PinCodeManager>()
                .As<IPinCodeManager>()
                .SingleInstance()
                .OnActivated(h => h.Instance.Init(
                    h.Context.Resolve<IAuthFilterService>(),
                    h.Context.Resolve<ILocalAuthModeManager>(),
                    h.Context.Resolve<ISessionManager>(),
                    h.Context.Resolve<ILoginNavigationService>()));

            // IAuthModeChangePopupService
            builder.RegisterType<AuthModeChangePopupService>()
                .As<IAuthModeChangePopupService>()
                .SingleInstance();
        }
    }
}
