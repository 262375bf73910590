/*
 * Registers the onboarding flow. This covers two analytics configurers started when the container
 * is built, and an IOnboardingService that knows the home page type and the onboarding pages. It
 * also covers the page trackers and the view models.
 */
using Autofac;
using prinevio.Sources.Analytics.OnBoarding.NewInstall;
using prinevio.Sources.Pages.OnBoarding.NewInstall;
using prinevio.Sources.Pages.OnBoarding.Update;
using prinevio.Sources.Pages.Onboarding;
using NormeZo.Forms.Extras.Navigations.Configurations;
using SeldeTo.Core.Components.Onboarding.Services;

namespace prinevio.Sources.Bootstrap.Modules
{
    public class OnBoardingModule : Module
    {
        protected override void Load(ContainerBuilder builder)
        {
            base.Load(builder);

            // AutoActivate builds these configurers when the container is built, even if nothing
            // ever resolves them.
            builder.RegisterType<FollowOnBoardingNewInstallAnalyticsConfigurer>().AsSelf()
                .AutoActivate()
                .SingleInstance();

            builder.RegisterType<XitiOnBoardingNewInstallAnalyticsConfigurer>().AsSelf()
                .AutoActivate()
                .SingleInstance();

            builder.Register(c =>
            {
                // The home page type is looked up under the "HomePage" key when the service is
                // first resolved, so that key must already be in the navigation registry.
                var homePageType = c.Resolve<INavigationRegistry>().Resolve("HomePage").PageType;
                return new OnboardingService(c.Resolve<Plugin.Settings.Abstractions.ISettings>(), homePageType);
            })
                .As<IOnboardingService>()
                .OnActivated(h => {
                    // This runs once, after the singleton is created, and ties each page to its
                    // step id and the PEandMe app type.
                    h.Instance.Register<OnBoardingNewInstallPage>((int)OnboardigStepNames.NewInstall, (int)AppTypeId.PEandMe);
                    h.Instance.Register<OnBoardingUpdatePage>((int)OnboardigStepNames.Update, (int)AppTypeId.PEandMe);
                }
                )
                .SingleInstance();

            builder.RegisterType<OnBoardingNewInstallPageTracker>()
                .As<IOnBoardingNewInstallPageTracker>()
                .SingleInstance();

            builder.RegisterType<OnBoardingUpdatePageTracker>()
                .As<IOnBoardingUpdatePageTracker>()
                .SingleInstance();

            // These have no SingleInstance, so each resolve gives a new view model.
            builder.RegisterType<OnBoardingNewInstallViewModel>().As<IOnBoardingNewInstallViewModel>();
            builder.RegisterType<OnBoardingUpdateViewModel>().As<IOnBoardingUpdateViewModel>();
        }
    }
}
