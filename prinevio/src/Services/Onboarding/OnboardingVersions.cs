/*
 * Numbers the onboarding variants explicitly: 1 for a new install and 12 for an update.
 */
namespace prinevio.Sources.Services.Onboarding
{
    public enum OnboardingVersions
    {
        NEW_INSTALL = 1,
        UPDATE = 12
    }
}
