/*
 * Answers Android back-button presses from popup state alone.
 */
using SeldeTo.Core.Component.Navigation;
using NormeZo.UIComponents.Views.Popups;
using Xamarin.Forms;

namespace SeldeTo.Core.Services.LifeCycle.Pages
{
    public class DefaultAndroidBackButtonManager : IAndroidBackButtonManager
    {
        private readonly IFormsPopupManager _popupManager;

        public DefaultAndroidBackButtonManager(IFormsPopupManager popupManager)
        {
            _popupManager = popupManager;
        }

        public bool OnBackButtonPressed(Page page, IPePageViewModel pageViewModel)
        {
            // The page and view model are not consulted; the result is true exactly when the popup
            // manager reports a popup on screen.
            return _popupManager.HasPopupDisplayed();
        }
    }
}
