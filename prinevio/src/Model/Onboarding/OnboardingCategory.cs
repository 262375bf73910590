/*
 * Onboarding kind; NEW_INSTALL comes first and so is the default value.
 */
namespace prinevio.Sources.Model.Onboarding
{
    public enum OnboardingCategory
    {
        NEW_INSTALL,
        UPDATE
    }
}
