using System;
using Plugin.Settings.Abstractions;
using SeldeTo.Core.Constants;
using SeldeTo.Core.Services.Navigation;
using System.Collections.Generic;
using SeldeTo.Core.Services.Onboarding.Exceptions;
using System.Linq;
using SeldeTo.Core.Services.Onboarding.Manager;
using SeldeTo.Core.Services.Onboarding.Configurations;
using Xamarin.Forms;

namespace SeldeTo.Core.Services.Onboarding {
	public class OnboardingService : IOnboardingService {
		/// <summary>
		/// Stored value meaning no onboarding has been completed yet. Valid versions must be
		/// greater than this, so with nothing saved every version is still pending.
		/// </summary>
		public const int DEFAULT_SAVED_KEY = 0;

		#region events
		/// <summary>
		/// Starts with an empty handler, so raising the event needs no null check.
		/// </summary>
		public event Action OnOnboardingDone = () => { };
		#endregion

		#region readonly fields
		readonly ISettings _settings;
		readonly IPeNavigationService _navigationService;
		readonly Dictionary<int, IOnboardingManager> _onboardingManagers;
		IOnboardingManager _currentOnboardingManager;
		/// <summary>
		/// -1 until an onboarding completes in this instance. It is not persisted, so after a
		/// restart only the saved setting counts.
		/// </summary>
		int _lastShowOnboardingVersion;
		IPageFactory _rootPageConfiguration;
		Page _mainPage;
		#endregion

		public OnboardingService(IPageFactory rootPageFactory, ISettings settings, IPeNavigationService navigationService) {
			_settings = settings;
			_navigationService = navigationService;
			_rootPageConfiguration = rootPageFactory;
			_onboardingManagers = new Dictionary<int, IOnboardingManager>();
			_lastShowOnboardingVersion = -1;
		}

		/// <summary>
		/// Gets the onboarding managers.
		/// </summary>
		/// <value>The onboarding managers.</value>
		public Dictionary<int, IOnboardingManager> OnboardingManagers => _onboardingManagers;

		#region local proerties
		/// <summary>
		/// Highest VersionToSetAsDone saved so far. Versions at or below it are skipped. For
		/// example, with 3 saved, versions 1 to 3 are skipped and version 4 is shown.
		/// </summary>
		int GreaterOnboardingDone {
			get {
				return _settings.GetValueOrDefault(CoreConstants.ONBOARDING_DONE_SETTING_KEY, DEFAULT_SAVED_KEY);
			}
			set {
				_settings.AddOrUpdateValue(CoreConstants.ONBOARDING_DONE_SETTING_KEY, value);
			}
		}

		List<int> SortedOnboardingVersions { 
			get {
				var sortedVersions = OnboardingManagers.Keys.ToList();
				// Sorted ascending so the lowest pending version is offered first, whatever order
				// the managers were added in.
				sortedVersions.Sort();
				return sortedVersions;
			}
		}
		#endregion

		#region IOnboardingService implementation
		/// <summary>
		/// Writes the default back, so every registered onboarding becomes pending again.
		/// </summary>
		public void Reset() {
			_settings.AddOrUpdateValue(CoreConstants.ONBOARDING_DONE_SETTING_KEY, DEFAULT_SAVED_KEY);
		}

		/// <summary>
		/// Adds the onboarding manager.
		/// </summary>
		/// <param name="onboardingManager">Onboarding manager.</param>
		/// <exception cref="SeldeTo.Core.Services.Onboarding.Exceptions.OnboardingVersionException">Onboarding manager version must be an integer greater than 0</exception>
		public void AddOnboardingManager(IOnboardingManager onboardingManager) {
			if (onboardingManager.Version <= DEFAULT_SAVED_KEY) {
				throw new OnboardingVersionException($"An Onboarding version must be an integer greater than {DEFAULT_SAVED_KEY}");
			}

			if (onboardingManager.VersionToSetAsDone <= DEFAULT_SAVED_KEY) {
				throw new OnboardingVersionException($"An Onboarding version to set as done must be an integer greater than {DEFAULT_SAVED_KEY}");
			}

			// One manager per version. Adding a duplicate throws instead of replacing the existing
			// one.
			if (OnboardingManagers.ContainsKey(onboardingManager.Version)) {
				throw new OnboardingVersionException($"An Onboarding is already set for the version number {onboardingManager.Version}");
			}
			OnboardingManagers.Add(onboardingManager.Version, onboardingManager);
		}

		/// <summary>
		/// Gets the root page.
		/// </summary>
		/// <returns>The root page.</returns>
		/// <param name="debugOnboardingVersion">Debuging onboarding version. Allow the user to check an onboarding version in last order if value greater than 0. If the value does not equals any OnboardingManager version this is ignored.</param>
		public Page GetRootPage(int debugOnboardingVersion = -1) {
			// Built on every call, so each call gets a fresh main page even when an onboarding
			// page is returned.
			_mainPage = _rootPageConfiguration.BuildRootPage();

			//check for debugOnboardingVersion value and available manager, the user do not check the managers order
			if (debugOnboardingVersion > 0 && OnboardingManagers.ContainsKey(debugOnboardingVersion)) {
				// The debug version skips both the completed check and the chaining check.
				return PrepareOnboarding(OnboardingManagers[debugOnboardingVersion]);
			}

			foreach (var version in SortedOnboardingVersions) {
				if (version > GreaterOnboardingDone) {
					var manager = OnboardingManagers[version];
					// Applies only after an onboarding has finished in this session, and lets the
					// current manager veto chaining. The break then falls through to the main
					// page.
					if (_lastShowOnboardingVersion > 0 && !manager.CanBeLaunchedAfterOnboarding(_lastShowOnboardingVersion)) {
						break;
					}
					return PrepareOnboarding(manager);
				}
			}
			return _mainPage;
		}

		/// <summary>
		/// Notifies the onboarding done.
		/// </summary>
		public void NotifyOnboardingDone() {
			if (_currentOnboardingManager != null) {
						// VersionToSetAsDone may differ from Version, so finishing one onboarding
						// can also mark later versions as done.
						_lastShowOnboardingVersion = _currentOnboardingManager.Version;
				GreaterOnboardingDone = _currentOnboardingManager.VersionToSetAsDone;
			}
			// Cleared even when it was already null, so a second notify does not save again but
			// still raises OnOnboardingDone.
			_currentOnboardingManager = null;
			OnOnboardingDone();
		}
		#endregion

		#region private methods
		Page PrepareOnboarding(IOnboardingManager onboardingManager) {
			// Remembered so NotifyOnboardingDone knows which version to record.
			_currentOnboardingManager = onboardingManager;
			return _navigationService.TransformKeyToPage(_currentOnboardingManager.RootPageKey);
		}
		#endregion
	}
}
