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
        /// The check runs on the main thread asynchronously, so the returned value reflects
        /// hasPopupShown as it stands when Invoke returns, which may be before the popup lookup
        /// completes.
        /// </summary>
        public bool OnBackButtonPressed(Page page, IPePageViewModel pageViewModel)
        {
            var hasPopupShown = false;
            MainThread.Invoke(async () =>
            {
                var popup = await _popupManager.GetLastPopupShown();

                hasPopupShown = popup != null;
                // A shown popup that cannot be dismissed by the back button still counts as shown,
                // so the press is reported as handled without closing it.
                if (hasPopupShown && popup.CanBeDismissedWithAndroidBackButton)
                {
                    await _popupManager.Dismiss(popup);
                }
            });

            return hasPopupShown;
        }
    }
}
