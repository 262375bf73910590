/*
 * Makes the page underneath a popup run its appearing logic again once the popup is dismissed. It
 * subscribes to the popup manager's Dismissed event in the constructor and unsubscribes on an
 * explicit Dispose.
 */
using System;
using SeldeTo.Core.Component.Navigation;
using prinevio.Sources.Pages.Component.PopupPages;
using NormeZo.Forms.Extras.Navigations;

namespace prinevio.Sources.Services.Navigation.PopupPages
{
    public class PopupPageDismissHandler : IDisposable
    {
        private readonly INavigationService _navigationService;
        private readonly IPopupPageManager _popupPageManager;

        private bool _disposed;

        public PopupPageDismissHandler(INavigationService navigationService, IPopupPageManager popupPageManager) {
            _navigationService = navigationService;
            _popupPageManager = popupPageManager;
            // The subscription lasts until Dispose(true) runs.
            _popupPageManager.Dismissed += HandleOnPopupPageDismissed;
        }
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposing) {
            if (!_disposed) {
                // The flag is set before unsubscribing, so repeated Dispose calls do nothing.
                _disposed = true;
                if (disposing) {
                    _popupPageManager.Dismissed -= HandleOnPopupPageDismissed;
                }
            }
        }

        private void HandleOnPopupPageDismissed(object sender, EventArgs args) {
            // Only pages whose binding context implements IPePageViewModel are notified; any other
            // page is left alone.
            if (_navigationService.Current.Page.BindingContext is IPePageViewModel pageViewModel) {
                pageViewModel.OnAppearing();
            }
        }
    }
}
