/*
 * Registers the app's core UI and platform services, all as singletons. The Android back-button
 * manager is built in two layers: the plain manager is registered under a private key and a
 * popup-aware decorator wraps it, so consumers asking for the interface get the decorator. HTTP
 * error handling, popups, store, picker, navigation and identifier services are each mapped to
 * their interfaces, and the platform configuration service is built by hand around a default
 * config.
 */
using Autofac.Core;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.ActionsManager.Impl;
using SeldeTo.Core.Services.FormsPopup;
using SeldeTo.Core.Services.Http;
using SeldeTo.Core.Services.Identifiers;
using SeldeTo.Core.Services.LifeCycle.Pages;
using SeldeTo.Core.Services.Net;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Services.Navigation.Impl;
using SeldeTo.Core.Services.Platform;
using SeldeTo.Core.Services.Store;
using SeldeTo.Core.Services.Store.Impl;
using SeldeTo.Core.Services.View;
using prinevio.Sources.Bootstrap.Platform;
using prinevio.Sources.Pages.Component.PopupPages;
using prinevio.Sources.Services.Navigation;
using prinevio.Sources.Services.Navigation.PopupPages;
using Autofac;
using NormeZo.Net;
using SeldeTo.Core.Services.View.Impl;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class CoreModule : Module
    {
        /// <summary>
        /// Key that hides the undecorated manager; the decorator registration reads the same key,
        /// so both must use this one string.
        /// </summary>
        private const string INNER_ANDROID_BACK_BUTTON_MANAGER = "innerAndroidBackButtonManager";
        
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // Registered only by name, not as the interface, so nothing receives it undecorated
            // except through this key.
            builder.RegisterType<AndroidBackButtonManager>()
                .Named<IAndroidBackButtonManager>(INNER_ANDROID_BACK_BUTTON_MANAGER)
                .SingleInstance();

            // Applies to the keyed registration above; the wrapper receives that inner manager
            // plus the popup page manager, and resolving IAndroidBackButtonManager yields the
            // wrapper.
            builder.RegisterDecorator<IAndroidBackButtonManager>(
                    (ctx, inner) => new PopupPageAndroidBackButtonManager(inner, ctx.Resolve<IPopupPageManager>()),
                    INNER_ANDROID_BACK_BUTTON_MANAGER)
                .As<IAndroidBackButtonManager>()
                .SingleInstance();

            builder.RegisterType<PeModalActionsManager>()
                .As<IModalActionsManager>()
                .SingleInstance();

            builder.RegisterType<HttpErrorMessageManager>()
                .As<IHttpErrorMessageManager>()
                .SingleInstance();

            builder.RegisterType<LocalizedHttpErrorPopupManager>()
                .As<IHttpErrorPopupManager>()
                .SingleInstance();

            builder.RegisterType<HttpErrorDisplayPopupManager>()
                .As<IHttpErrorDisplayPopupManager>()
                .SingleInstance();

            // No As clause, so it can be resolved only by its concrete type.
            builder.RegisterType<UserPopupHttpErrorsHandlers>()                
                .SingleInstance();

            builder.RegisterType<DisplayFormsPopupService>()
                .As<IDisplayFormsPopupService>()
                .SingleInstance();

            builder.RegisterType<PeStoreService>()
                .As<IStoreService>()
                .SingleInstance();

            builder.RegisterType<DefaultUserAgentProvider>()
                .As<IUserAgentProvider>()
                .SingleInstance();

            builder.RegisterType<PePageItemPickerService>()
                .As<IPeItemPickerService>()
                .SingleInstance();

            // The picker service pushes its page through this navigation service (App initialises
            // it with the Forms navigation), registered beside it as in SeldeTo.Core's module.
            builder.RegisterType<PeNavigationService>()
                .As<IPeNavigationService>()
                .As<IPeNavigationRegistry>()
                .SingleInstance();
            
            builder.RegisterType<UUIDService>()
                .As<IUUIDService>()
                .SingleInstance();
            
            // Built by a lambda so it can take a new DefaultPlatformConfig; the single instance
            // answers both interfaces.
            builder.Register(c =>  new PlatformConfigurationService(new DefaultPlatformConfig()))
                .As<IPlatformConfigurationService>()
                .As<IPlatformConfigurationProvider>()
                .SingleInstance();
        }
    }
}
