namespace prinevio.Sources.Pages.Onboarding
{
    /// <summary>
    /// The app's onboarding version once its onboarding is done: above every step, so no step
    /// shows again.
    /// </summary>
    public enum AppTypeId
    {
        PEandMe = 2
    }
}
