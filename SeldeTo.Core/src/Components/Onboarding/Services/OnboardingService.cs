using System;
using System.Collections.Generic;
using System.Linq;
using SeldeTo.Core.Constants;
using Xamarin.Forms;

namespace SeldeTo.Core.Components.Onboarding.Services
{
    /// <summary>
    /// Chooses the introduction screen from the version stored in settings. Completing one stores a
    /// higher version, so that screen is not chosen again.
    /// </summary>
    public class OnboardingService : IOnboardingService
    {
        public const int DEFAULT_VERSION = 0;

        readonly Plugin.Settings.Abstractions.ISettings _settings;
        readonly IOnboardingMainPageResolver _mainPageResolver;

        readonly Dictionary<int, OnboardingEntry> _onboardingManagers;
        OnboardingEntry _currentOnboarding;

        /// <summary>
        /// Starts with an empty handler so Invoke works even when nobody has subscribed.
        /// </summary>
        public event Action OnboardingDone = () => { };

        public OnboardingService(Plugin.Settings.Abstractions.ISettings settings, Type mainPageType) 
            : this(settings, new DefaultMainPageResolver(mainPageType)) { }

        public OnboardingService(Plugin.Settings.Abstractions.ISettings settings, IOnboardingMainPageResolver mainPageResolver)
        {
            _settings = settings;
            _mainPageResolver = mainPageResolver;

            _onboardingManagers = new Dictionary<int, OnboardingEntry>();
        }

        /// <summary>
        /// Register a new onboarding page to a onboarding version. It will be shown for any user before the onboarding version is set as done.
        /// </summary>
        /// <param name="fromVersion">The onboarding version from which the onboarding page will be shown</param>
        /// <param name="toVersion">The onboarding version to set as done when the page is marked as done</param>
        /// <typeparam name="T">The page that will be shown during onboarding</typeparam>
        /// <exception cref="OnboardingVersionException">Thrown when the fromVersion is invalid or already set</exception>
        public void Register<T>(int fromVersion, int toVersion) where T : Page
        {
            if (fromVersion < DEFAULT_VERSION)
            {
                throw new OnboardingVersionException(
                    $"An Onboarding version must be an integer greater than {DEFAULT_VERSION}");
            }

            // The done version must be higher than fromVersion. Otherwise the stored value would
            // still select this same entry, and the screen would show again.
            if (toVersion <= fromVersion)
            {
                throw new OnboardingVersionException(
                    $"An Onboarding version to set as done must be an integer greater than {fromVersion}");
            }

            // Each fromVersion maps to exactly one screen. Registering a duplicate throws instead
            // of replacing the existing screen.
            if (_onboardingManagers.ContainsKey(fromVersion))
            {
                throw new OnboardingVersionException($"An Onboarding is already set for the version number {fromVersion}");
            }

            _onboardingManagers[fromVersion] = new OnboardingEntry(typeof(T), fromVersion, toVersion);
        }

        /// <summary>
        /// Set the current onboarding as done
        /// </summary>
        public void MarkOnboardingAsDone()
        {
            // The version is saved only when GetOnboardingPageType chose a screen. The event still
            // fires either way.
            if (_currentOnboarding != null)
            {
                SaveLastShownVersion(_currentOnboarding.VersionToSetAsDone);
            }

            // The current screen is cleared before the event is raised. A handler that calls
            // GetOnboardingPageType can then pick the next screen without it being wiped
            // afterwards.
            _currentOnboarding = null;
            OnboardingDone.Invoke();
        }

        /// <summary>
        /// Gets the page type to show to the user. It can be either an onboarding page or the main page
        /// </summary>
        /// <returns>The Page Type to show to the user, or null if no page is found</returns>
        public Type GetOnboardingPageType()
        {
            var lastShownVersion = GetLastShownVersion();

            // Picks the lowest fromVersion at or above the stored value. With entries 0→3 and 2→3:
            // stored 0 gives entry 0, stored 1 gives entry 2, and stored 3 gives no entry. No
            // match leaves Value null, which falls through to the main page.
            _currentOnboarding = _onboardingManagers.OrderBy(manager => manager.Key)
                                                    .FirstOrDefault(v => v.Key >= lastShownVersion).Value;

            return _currentOnboarding != null 
                ? _currentOnboarding.PageType
                : _mainPageResolver.Resolve();
        }

        /// <summary>
        /// Gets the Main Page Type to show to the user when the onboarding are done
        /// </summary>
        public Type GetMainPageType()
        {
            return _mainPageResolver.Resolve();
        }
        
        /// <summary>
        /// Gets the instance of the Onboarding Page
        /// </summary>
        public Page GetOnboardingPage()
        {
            // This also sets the current screen that MarkOnboardingAsDone will complete.
            return Instanciate(GetOnboardingPageType());
        }

        /// <summary>
        /// Gets the instance of the main page
        /// </summary>
        public Page GetMainPage()
        {
            return Instanciate(GetMainPageType());
        }

        /// <summary>
        /// Reset to the given onboarding version, by default new installed app will get it.
        /// </summary>
        /// <param name="onboardingVersion">Onboarding version to reset to, 0 by default</param>
        public void Reset(int onboardingVersion = DEFAULT_VERSION)
        {
            // The next GetOnboardingPageType call chooses from this value. The default of 0 brings
            // back the new-install screen.
            _settings.AddOrUpdateValue(CoreConstants.ONBOARDING_DONE_SETTING_KEY, onboardingVersion);
        }


        #region Private methods

        Page Instanciate(Type pageType)
        {
            // The page type needs a public parameterless constructor, or Activator throws.
            return (Page) Activator.CreateInstance(pageType);
        }

        int GetLastShownVersion()
        {
            return _settings.GetValueOrDefault(CoreConstants.ONBOARDING_DONE_SETTING_KEY, DEFAULT_VERSION);
        }

        void SaveLastShownVersion(int value)
        {
            _settings.AddOrUpdateValue(CoreConstants.ONBOARDING_DONE_SETTING_KEY, value);
        }
        #endregion
    }

    class OnboardingEntry
    {
        public Type PageType { get; private set; }
        public int Version { get; private set; }
        public int VersionToSetAsDone { get; private set; }

        public OnboardingEntry(Type pageType, int version = 1, int versionToSetAsDone = 1)
        {
            PageType = pageType;
            Version = version;
            VersionToSetAsDone = versionToSetAsDone;
        }
    }
}
