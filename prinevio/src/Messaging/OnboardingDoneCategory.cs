using prinevio.Sources.Model.Onboarding;

namespace prinevio.Sources.Messaging
{
    /// <summary>
    /// The categories of OnboardingDoneMessage that need telling apart.
    /// </summary>
    public static class OnboardingDoneCategory
    {
        /// <summary>
        /// The first-install onboarding: the user starts from nothing.
        /// </summary>
        public const OnboardingCategory Finished = OnboardingCategory.NEW_INSTALL;
    }
}
