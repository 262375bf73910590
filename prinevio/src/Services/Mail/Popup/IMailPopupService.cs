/*
 * Declares a single popup for unavailable mail, which returns no choice.
 */
using System.Threading.Tasks;

namespace prinevio.Sources.Services.Mail.Popup
{
    public interface IMailPopupService
    {
        Task ShowUnavailableErrorPopup();
    }
}
