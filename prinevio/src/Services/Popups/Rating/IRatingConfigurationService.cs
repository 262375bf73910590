/*
 * Declares the rating configuration setup, two trigger calls named for a restored session and a
 * completed actualization, and a debug call.
 */
namespace prinevio.Sources.Services.Popups.Rating
{
    public interface IRatingConfigurationService
    {
        void TriggerSessionRestoreDone();
        void TriggerActualizationCompletedDone();
        void Configure();
        void MakePopupReadyToShowForDebug();
    }
}
