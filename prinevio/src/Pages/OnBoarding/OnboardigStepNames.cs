namespace prinevio.Sources.Pages.Onboarding
{
    /// <summary>
    /// Onboarding steps, as the onboarding versions they are shown from: a fresh install has
    /// version 0; a user who went through an older app's onboarding has a version above it.
    /// </summary>
    public enum OnboardigStepNames
    {
        NewInstall = 0,
        Update = 1
    }
}
