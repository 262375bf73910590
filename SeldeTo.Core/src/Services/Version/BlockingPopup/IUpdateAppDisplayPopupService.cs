/*
 * Shows an update-required popup with no result and an update-available popup that returns a
 * boolean choice.
 */
using System.Threading.Tasks;

namespace SeldeTo.Core.Services.Version.BlockingPopup
{
    public interface IUpdateAppDisplayPopupService
    {
        Task ShowUpdateRequiredPopup();

        Task<bool> ShowUpdateAvailablePopup();
    }
}
