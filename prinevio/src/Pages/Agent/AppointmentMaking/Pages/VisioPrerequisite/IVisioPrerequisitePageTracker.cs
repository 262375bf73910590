/*
 * Tracking hooks for the visio prerequisites page, recording which prerequisite view is shown,
 * plus download and continue.
 */
using prinevio.Sources.Model.AppointmentMaking.Enum;

namespace prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.VisioPrerequisite
{
    public interface IVisioPrerequisitePageTracker
    {
        void PageLaunched();
        void GoBackClicked();
        void PrerequisiteViewChanged(VisioPrerequisiteType prerequisiteType);
        void DownloadPdfClicked();
        void ContinueClicked();
    }
}
