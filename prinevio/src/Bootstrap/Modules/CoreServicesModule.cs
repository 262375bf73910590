/*
 * Registers the app's core services in an Autofac container: application lifecycle, session, login
 * credentials, navigation, rating, onboarding, an in-memory cache and connectivity info. Every
 * registration here is SingleInstance except the cache, so consumers of a given interface share
 * one object. Some settings are applied after construction through OnActivated or property
 * initializers, and others go in as named constructor parameters. A named parameter is only
 * matched to a constructor parameter with the same name.
 */
using Autofac;
using Autofac.Core;
using NodaTime;
using SeldeTo.Core.Services.Navigation.Impl;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.User;
using prinevio.Sources.Pages.Home;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Login;
using prinevio.Sources.Constants;
using prinevio.Sources.Services.Login.Impl;
using prinevio.Sources.Services.Onboarding;
using SeldeTo.Core.DI.Modules;
using SeldeTo.Core.Services.LifeCycle;
using SeldeTo.Core.Services.LifeCycle.StateManager;
using SeldeTo.Core.Services.LifeCycle.StateManager.Impl;
using SeldeTo.Core.Services.Navigation;
using SeldeTo.Core.Services.Onboarding;
using SeldeTo.Core.Services.Onboarding.Configurations;
using SeldeTo.Core.Services.Onboarding.Manager;
using SeldeTo.Core.Session;
using SeldeTo.Rating.Services;
using SeldeTo.Rating.Services.Message;
using SeldeTo.Rating.Services.Message.Popup;
using NormeZo.Cache;
using NormeZo.Net.ConnectionInfo;
using prinevio.Configuration.Sources.Constants;

namespace prinevio.Sources.Bootstrap.Modules
{
	public class CoreServicesModule : AutofacCoreModule
	{
		protected override void Load(ContainerBuilder builder)
		{
			// The base module's registrations run first. With Autofac, a later registration of the
			// same service becomes the default, so registrations below take precedence over any
			// earlier ones.
			base.Load(builder);

            // The bare lifecycle service is exposed only as IBareApplicationLifeCycle, and the
            // filtered wrapper registered next consumes it.
            builder.RegisterType<XFApplicationLifeCycleService>().As<IBareApplicationLifeCycle>().SingleInstance();
            // The wrapper resolves the bare singleton and is exposed as both IApplicationLifeCycle
            // and IFilteredApplicationLifeCycle. Because this is one SingleInstance registration,
            // both interfaces resolve to the same object. MinTimeToResume is set by the object
            // initializer after the constructor runs.
            builder.Register(c =>
                    new TimeFilteredApplicationLifeCycleService(c.Resolve<IBareApplicationLifeCycle>())
                    {
                        MinTimeToResume = 60000
                    })
                .SingleInstance()
                .As<IApplicationLifeCycle>()
                .As<IFilteredApplicationLifeCycle>();
            builder.RegisterType<ApplicationLifeCycleStateManagerWithBlacklistVersionCheck>().As<IApplicationLifeCycleStateManager>().SingleInstance();

            // OnActivated sets TimeoutSeconds to 1800 (30 minutes) right after construction.
            // Because the registration is a singleton, this happens once.
            builder.RegisterType<SessionManager>()
                .As<ISessionManager<IPeUser>>()
                .SingleInstance()
                .OnActivated(h => h.Instance.TimeoutSeconds = 1800)
            ;
            builder.RegisterType<LoginCredentialStoreService>().As<ILoginCredentialStoreService>().SingleInstance();

            // One shared instance backs both interfaces, so anything registered through
            // IPeNavigationRegistry is seen by users of IPeNavigationService.
            builder.RegisterType<PeNavigationService>().As<IPeNavigationService>().As<IPeNavigationRegistry>().SingleInstance();
            builder.RegisterType<PeLoginNavigationService<IPeUser>>().As<IPeLoginNavigationService<IPeUser>>().SingleInstance();
            builder.RegisterType<PeMultiNavigation>().As<IPeMultiNavigation>().SingleInstance();

            builder.RegisterType<PeNavigation>().As<IPeNavigation>().SingleInstance();

		    // The popup texts are read from AppResources when Load runs. They are captured once at
		    // container build time and are not re-read on each resolution.
		    builder
                .RegisterType<RatingPopupService>()
                    .As<IRatingMessageService>()
                .WithParameter("popupTitle", AppResources.RatingPopupTitle)
                .WithParameter("popupMessage", AppResources.RatingPopupMessage)
                .WithParameter("popupOkButton", AppResources.RatingPopupOkButton)
                .WithParameter("popupCancelButton", AppResources.RatingPopupCancelButton)
                .SingleInstance()
		    ;
            // The rating thresholds come from EnvironmentConstants and are passed by constructor
            // parameter name.
            builder
		        .RegisterType<RatingService>()
		            .As<IRatingService>()
                    .WithParameter("numberOfStartRequired", EnvironmentConstants.NUMBER_OF_START_BEFORE_RATING)
                    .WithParameter("numberOfTriggerPulledRequired", EnvironmentConstants.NUMBER_OF_TRIGGER_PULLED_BEFORE_RATING)
                .SingleInstance()
            ;

            // The onboarding service gets a HomePage factory as its root page. Its managers are
            // added in OnActivated, so they are present before any consumer receives the
            // singleton.
            builder
                .RegisterType<OnboardingService>()
                    .As<IOnboardingService>()
                    .WithParameter("rootPageFactory", new PageFactory<HomePage>())
                    .OnActivated(h =>
                    {
                        // Adds a manager for the NEW_INSTALL version with page key
                        // "OnboardingPage", and passes UPDATE as the third argument.
                        h.Instance.AddOnboardingManager(new OnboardingNotLaunchableAfterAnotherManager(OnboardingVersions.NEW_INSTALL, "OnboardingPage", OnboardingVersions.UPDATE));
                        // Adds a manager for the UPDATE version with page key
                        // "OnboardingUpdateMainPage", again passing UPDATE as the third argument.
                        h.Instance.AddOnboardingManager(new OnboardingNotLaunchableAfterAnotherManager(OnboardingVersions.UPDATE, "OnboardingUpdateMainPage", OnboardingVersions.UPDATE));
                    })
                .SingleInstance()
            ;

	        // InstancePerDependency gives each consumer its own cache with a 60-second TTL and a
	        // maximum size of 20. Entries are not shared between consumers.
	        builder.RegisterType<InMemoryCache>()
	            .As<ICache>()
                .WithParameter(new NamedParameter("ttl", Duration.FromSeconds(60)))
	                .WithParameter(new NamedParameter("maxCacheSize", 20))
	                .InstancePerDependency();

	        builder.RegisterType<DeviceConnectivityInfoService>().As<IConnectivityInfoService>().SingleInstance();
		}
	}
}
