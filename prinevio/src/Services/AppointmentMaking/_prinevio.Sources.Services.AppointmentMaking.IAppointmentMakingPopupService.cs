/*
 * Shows the error popups for a failed PDF download or a failed cancellation.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Services.AppointmentMaking
{
    public interface IAppointmentMakingPopupService
    {
        Task ShowDownloadPdfErrorPopup();
        Task ShowCancelFailedErrorPopup();
    }
}
