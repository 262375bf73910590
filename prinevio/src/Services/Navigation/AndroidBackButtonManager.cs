using SeldeTo.Core.Component.Navigation;
using SeldeTo.Core.Services.LifeCycle.Pages;
using NormeZo.CrossDevice;
using NormeZo.UIComponents.Views.Popups;
using Xamarin.Forms;

namespace prinevio.Sources.Services.Navigation
{
    public class AndroidBackButtonManager : IAndroidBackButtonManager
    {
        private readonly IFormsPopupManager _popupManager;

        public AndroidBackButtonManager(IFormsPopupManager popupManager)
        {
            _popupManager = popupManager;
        }
        
        /// <summary>
        /// Whether a popup is shown is read at once, so the returned value never waits for the
        /// popup lookup, which runs on the main thread asynchronously.
        /// </summary>
        public bool OnBackButtonPressed(Page page, IPePageViewModel pageViewModel)
        {
            var hasPopupShown = _popupManager.HasPopupDisplayed();
            MainThread.Invoke(async () =>
            {
                var popup = await _popupManager.GetLastPopupShown();

                // A shown popup that cannot be dismissed by the back button still counts as shown,
                // so the press is reported as handled without closing it.
                if (popup != null && popup.CanBeDismissedWithAndroidBackButton)
                {
                    await _popupManager.Dismiss(popup);
                }
            });

            return hasPopupShown;
        }
    }
}
