/*
 * Tracking hooks for the deaf help page: the yes, no, magnetic loop and transcription choices,
 * plus launch and back.
 */
namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.DeafHelper
{
    public interface IDeafHelperPageTracker
    {
        void PageLaunched();
        void GoBackClicked();
        void YesClicked();
        void NoClicked();
        void MagneticLoopClicked();
        void TranscriptionClicked();
    }
}
