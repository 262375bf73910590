/*
 * Shows the rating popup built from the given delegate through the forms popup manager, on the
 * main thread, and discards the boolean result.
 */
using SeldeTo.Rating.Services.Message.Popup;
using SeldeTo.Rating.Services.Message.Popup.Display;
using prinevio.Sources.Pages.Popups;
using NormeZo.CrossDevice;
using NormeZo.UIComponents.Views.Popups;

namespace prinevio.Sources.Services.Popups.Rating.Popup
{
    public class RatingPopupDisplayService : IRatingPopupDisplayService
    {
        private readonly IFormsPopupManager _popupManager;

        public RatingPopupDisplayService(IFormsPopupManager popupManager)
        {
            _popupManager = popupManager;
        }

        /// <summary>
        /// This is async void and awaits nothing, so Show returns at once, before the popup appears
        /// or closes. Callers cannot await it or observe its outcome.
        /// </summary>
        public async void Show(IRatingPopupDelegate builder)
        {
            MainThread.Invoke(
                async () => _ = await _popupManager.Show<bool>(new RatingPopup(builder), false));
        }
    }
}
