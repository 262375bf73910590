using Xamarin.Forms;

namespace SeldeTo.Core.Components.Onboarding.Services
{
    public class OnboardingServiceBuilder
    {
        readonly int _version;
        readonly OnboardingService _service;
        
        /// <summary>
        /// Every screen registered through this builder marks this version as done. Finishing any
        /// one of them therefore skips all entries whose fromVersion is below it.
        /// </summary>
        public OnboardingServiceBuilder(Plugin.Settings.Abstractions.ISettings settings, System.Type mainPageType, int version)
        {
            _version = version;
            _service = new OnboardingService(settings, mainPageType);
        }

        public OnboardingServiceBuilder(Plugin.Settings.Abstractions.ISettings settings, IOnboardingMainPageResolver mainPageResolver, int version)
        {
            _version = version;
            _service = new OnboardingService(settings, mainPageResolver);
        }


        /// <summary>
        /// Add an onboarding to show to new users
        /// </summary>
        /// <typeparam name="T">The page that will be shown during onboarding</typeparam>
        public OnboardingServiceBuilder RegisterOnboardingNewInstall<T>()
            where T : Page
        {
            // Throws when the builder version is 0 or less, because the done version must exceed
            // fromVersion.
            _service.Register<T>(OnboardingService.DEFAULT_VERSION, _version);
            return this;
        }

        /// <summary>
        /// Add an onboarding to show to an existing user
        /// </summary>
        /// <typeparam name="T">The page that will be shown during onboarding</typeparam>
        public OnboardingServiceBuilder AddOnboardingUpdate<T>(int fromVersion)
            where T : Page
        {
            _service.Register<T>(fromVersion, _version);
            return this;
        }
        
        public OnboardingService Build()
        {
            // Returns the instance being built, not a copy. Later registrations on this builder
            // still change it.
            return _service;
        }
    }
}
