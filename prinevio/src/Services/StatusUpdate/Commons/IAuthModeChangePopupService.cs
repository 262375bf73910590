/*
 * Controls a mode change popup through Init, ShowChangeModePopup with an exit action, Dismiss and
 * the IsShowing flag.
 */
using System.Threading.Tasks;
using prinevio.Sources.Pages.Auth.ModeSelection;

namespace prinevio.Sources.Services.StatusUpdate.Commons
{
    public interface IAuthModeChangePopupService
    {
        void Init(bool forceReresh = false);
        Task ShowChangeModePopup(AuthModeSelectionPageExitAction exitAction);
        Task Dismiss();
        bool IsShowing { get; }
    }
}
