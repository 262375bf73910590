/*
 * Shows and hides one reusable loading popup through the default popup manager, setting the
 * popup's title before each display.
 */
using NormeZo.UIComponents.Views.Popups;
using Xamarin.Forms;

namespace NormeZo.Dialogs.Loading
{
    public class LoadingIndicator : ILoadingIndicator
    {
        IFormsPopupManager _popupManager;
        LoadingPopup _popup;

        public LoadingIndicator()
        {
            _popupManager = FormsPopupManager.Default;
            _popup = new LoadingPopup();
        }

        public void Show(string title)
        {
            _popup.Title = title;
            _popupManager.Show<bool>(_popup, false);
        }

        public void Hide()
        {
            // Dismisses the same instance that Show displayed.
            _popupManager.Dismiss(_popup);
        }
    }
}
