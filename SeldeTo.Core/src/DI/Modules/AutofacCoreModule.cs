/*
 * Registers the core application services into an Autofac container builder, mostly as singletons,
 * and pulls in the localization and dialogs modules. Locale, ResxClass and
 * DefaultPlatformConfiguration are read inside Load, so they must be set on the module before Load
 * runs. Locale falls back to "fr". PeCoreInitializer.Init is called first, before any registration
 * is added.
 */
using System;
using Autofac;
using Autofac.Core;
using SeldeTo.Core.ActionsManager;
using SeldeTo.Core.Services.Http;
using SeldeTo.Core.Services.LifeCycle.StateManager;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Services.Store;
using SeldeTo.Core.Services.Tasks;
using SeldeTo.Core.Services.View;
using NormeZo.Dialogs.Autofac;
using NormeZo.Localization;
using NormeZo.Localization.AutofacModule;
using SeldeTo.Core.Services.Identifiers;
using SeldeTo.Core.Services.LifeCycle;
using SeldeTo.Core.Services.LifeCycle.StateManager.Impl;
using SeldeTo.Core.Services.Platform;
using SeldeTo.Core.Services.Store.Impl;
using SeldeTo.Core.Services.Tasks.Impl;
using SeldeTo.Core.Services.View.Impl;
using SeldeTo.Core.Services.Obvenex;
using SeldeTo.Core.Services.Version;
using SeldeTo.Core.Services.Version.BlockingPopup;
using NormeZo.Time.Timer;
using NormeZo.Net;
using SeldeTo.Core.Services.Navigation.Impl;
using SeldeTo.Core.ActionsManager.Impl;
using SeldeTo.Core.Services.Net;


namespace SeldeTo.Core.DI.Modules
{
    /// <summary>
    /// Autofac module whose settable properties act as its configuration and are consumed only when
    /// Load is invoked.
    /// </summary>
    public class AutofacCoreModule : Module
    {
        /// <summary>
        /// Locale a utiliser
        /// </summary>
        public String Locale { get; set; } = "fr";

        public AutofacCoreModule()
        {

        }

        /// <summary>
        /// ResxClass a utiliser
        /// </summary>
        public Type ResxClass { get; set; }

        /// <summary>
        /// DefaultPlatformConfiguration
        /// </summary>
        public IPlatformConfiguration DefaultPlatformConfiguration { get; set; }

        protected override void Load(ContainerBuilder builder)
        {
            PeCoreInitializer.Init();

            #region Core

            //Services

            builder.RegisterType<Services.View.Impl.ExclusiveCommandManager>().As<IExclusiveCommandManager>().SingleInstance();

            // ResxClass and Locale are handed to the localization module as they are, and a null
            // ResxClass passes through unchanged because nothing here checks it.
            builder.RegisterModule(new LocalizationModule
            {
                ResxClass = ResxClass,
                Locale = Locale
            });

            builder.RegisterModule<DialogsModule>();

            builder.RegisterType<XFApplicationLifeCycleService>().As<IApplicationLifeCycle>().SingleInstance();

            builder.RegisterType<ApplicationLifeCycleStateManager>().As<IApplicationLifeCycleStateManager>().SingleInstance();

            builder.RegisterType<PeModalActionsManager>().As<IModalActionsManager>().SingleInstance();
            // Unlike the surrounding services, the task scheduler is per-dependency, so every
            // resolve or injection gets a new AutocompletionTaskScheduler and no scheduler state
            // is shared between consumers.
            builder.RegisterType<AutocompletionTaskScheduler>().As<ITaskScheduler>().InstancePerDependency();

            builder.RegisterType<LocalizedHttpErrorPopupManager>().As<IHttpErrorPopupManager>().SingleInstance();
            // Registered as its own concrete type with no interface, so consumers must ask for
            // UserPopupHttpErrorsHandlers directly. As a singleton it keeps one popup manager and
            // one cached default delegate.
            builder.RegisterType<UserPopupHttpErrorsHandlers>().SingleInstance();

            builder.RegisterType<ObvenexAppVersionBoundsProvider>().As<IAppVersionBoundsProvider>().SingleInstance();
            builder.RegisterType<BlockingPopupAppVersionChecker>().As<IApplicationVersionCheckService>().SingleInstance();
            builder.RegisterType<PclTimerFactory>().As<ITimerFactory>().SingleInstance();

            builder.RegisterType<PeStoreService>().As<IStoreService>().SingleInstance();

            builder.RegisterType<DefaultUserAgentProvider>().As<IUserAgentProvider>().SingleInstance();

            builder.RegisterType<PePageItemPickerService>().As<IPeItemPickerService>().SingleInstance();

            // One registration is exposed under two interfaces with SingleInstance, so resolving
            // IPeNavigationService and resolving IPeNavigationRegistry give back the same object.
            builder.RegisterType<PeNavigationService>().As<IPeNavigationService>().As<IPeNavigationRegistry>().SingleInstance();

            builder.RegisterType<UUIDService>().As<IUUIDService>().SingleInstance();

            // Without a default configuration nothing is registered here for
            // IPlatformConfigurationService or IPlatformConfigurationProvider, so resolving either
            // would fail unless another registration supplies it.
            if (DefaultPlatformConfiguration != null)
            {
                // The default is injected by parameter name, so the PlatformConfigurationService
                // constructor parameter must stay named defaultConfig for this binding to apply.
                builder
                    .RegisterType<PlatformConfigurationService>()
                    .WithParameter("defaultConfig", DefaultPlatformConfiguration)
                    .As<IPlatformConfigurationService>()
                    .As<IPlatformConfigurationProvider>()
                    .SingleInstance();
            }
            #endregion
        }

    }

}
