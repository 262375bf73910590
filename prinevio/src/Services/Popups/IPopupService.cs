/*
 * Declares generic popups built from a PopupConfiguration, as an image or a message popup, each
 * returning a PopupResult. It also offers a check for a displayed popup and a way to dismiss all
 * popups.
 */
using System.Threading.Tasks;
using prinevio.Sources.Pages.Popups;
using prinevio.Sources.Pages.Popups.Configuration;

namespace prinevio.Sources.Services.Popups
{
    public interface IPopupService
    {
        Task<PopupResult> ShowImagePopup(PopupConfiguration configuration);

        Task<PopupResult> ShowMessagePopup(PopupConfiguration configuration);

        bool HasPopupDisplayed();

        Task DismissAll();

    }
}
