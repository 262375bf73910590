/*
 * Implements IOnboardingManager from values fixed at construction: the onboarding version, its
 * root page key and the version to mark as done, with both versions exposed as ints. It never
 * allows launching after a previous onboarding.
 */
using SeldeTo.Core.Component;
using SeldeTo.Core.Component.Enum;
using SeldeTo.Core.Services.Onboarding.Manager;
using NormeZo.Commons.ViewModel;

namespace prinevio.Sources.Services.Onboarding
{
  public class OnboardingNotLaunchableAfterAnotherManager : IOnboardingManager
  {
    readonly OnboardingVersions _version;
    readonly string _rootPageKey;
    readonly OnboardingVersions _versionToSetAsDone;

    public OnboardingNotLaunchableAfterAnotherManager(OnboardingVersions version, string rootPageKey,OnboardingVersions versionToSetAsDone)
    {
      _version = version;
      _rootPageKey = rootPageKey;
      _versionToSetAsDone = versionToSetAsDone;
    }
    public int Version => (int)_version;

    public string RootPageKey => _rootPageKey;

    public int VersionToSetAsDone => (int)_versionToSetAsDone;

    public bool CanBeLaunchedAfterOnboarding(int lastShownOnboardingVersion)
    {
      // Returns false for any lastShownOnboardingVersion, so the argument is never read.
      return false;
    }
  }
}
