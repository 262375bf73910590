/*
 * Parameterless tracking hooks for the job profile page's launch, close and validate events.
 */
namespace prinevio.Sources.Pages.JobProfile
{
    public interface IJobProfilePageTracker
    {
        void PageLaunched();
        void CloseClicked();
        void ValidateClicked();
    }
}
