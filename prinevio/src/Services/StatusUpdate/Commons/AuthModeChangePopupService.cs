/*
 * Shows one change-mode popup at a time as an animated dynamic view sliding in from the top,
 * reusing the same popup view between showings. CurrentView is set when the popup is shown and
 * cleared only when the view manager's ViewDismissing event reports that same view, so IsShowing
 * follows the view's real state.
 */
using NormeZo.UIComponents.Views.DynamicViews;
using NormeZo.UIComponents.Views;
using System;
using Xamarin.Forms;
using prinevio.Sources.Pages.Auth.ModeSelection.ChangeModePopup;
using System.Threading.Tasks;
using NormeZo.Utils;
using System.Runtime.CompilerServices;
using prinevio.Sources.Pages.Auth.ModeSelection;

namespace prinevio.Sources.Services.StatusUpdate.Commons
{
    public class AuthModeChangePopupService : IAuthModeChangePopupService
    {
        readonly IDynamicViewAnimatorManager _dynViewAnimatorManager;
        public IDynamicView CurrentView { get; private set; }
        AuthModeChangePopupView PopupView { get; set; }
        static NormeZo.LoggerFacade.ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<AuthModeChangePopupService>();

        public bool IsShowing => CurrentView != null;

        public AuthModeChangePopupService(IDynamicViewAnimatorManager dynViewAnimatorManager)
        {
            _dynViewAnimatorManager = dynViewAnimatorManager;
            _dynViewAnimatorManager.ViewManager.ViewDismissing += HandleViewManagerViewDismissing;
        }

        /// <summary>
        /// Rebuilds the popup only while nothing is showing, and only when none exists yet or
        /// forceReresh is true.
        /// </summary>
        public void Init(bool forceReresh = false)
        {
            if (!IsShowing && (PopupView == null || forceReresh))
            {
                PopupView = new AuthModeChangePopupView();
            }
        }

        public async Task Dismiss()
        {
            // Copied to a local because the dismissing handler may set CurrentView to null while
            // the dismissal runs.
            var currentView = CurrentView;
            if (currentView != null)
            {
                await currentView.Dismiss();
            }
        }

        public Task ShowChangeModePopup(AuthModeSelectionPageExitAction exitAction)
        {
            // A call while the popup is up returns a no-op task instead of stacking another view.
            if (CurrentView != null)
            {
                Logger.Warn("CurrentView is not null -> skip");
                return global::prinevio.Sources.Utils.TaskEx.Nop;
            }

            if (PopupView == null)
            {
                PopupView = new AuthModeChangePopupView();
            }

            PopupView.Vm.Init(exitAction);
            CurrentView = _dynViewAnimatorManager.CreateWithTranslate(PopupView, AbsoluteViewPosition.Top, 250);
            // The callback given to Show runs the view model's CancelCommand.
            return CurrentView.Show(true, false, null, () => PopupView.Vm.CancelCommand.Execute(null));
        }

        void HandleViewManagerViewDismissing(object sender, DynamicViewEventArgs e)
        {
            if (e?.View != null && e.View == CurrentView)
            {
                CurrentView = null;
            }
        }
    }
}
