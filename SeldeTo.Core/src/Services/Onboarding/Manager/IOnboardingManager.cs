/*
 * Gives an onboarding version, a root page key, the version to mark done, and a launch check
 * against the last shown version.
 */
using SeldeTo.Core.Services.Onboarding.Configurations;

namespace SeldeTo.Core.Services.Onboarding.Manager
{
	public interface IOnboardingManager
	{
		int Version { get; }
		string RootPageKey { get; }
		int VersionToSetAsDone { get; }

		bool CanBeLaunchedAfterOnboarding(int lastShownOnboardingVersion);
	}
}
