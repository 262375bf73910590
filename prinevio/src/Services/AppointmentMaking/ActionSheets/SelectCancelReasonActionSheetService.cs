/*
 * Shows at most one bottom-anchored action sheet listing appointment cancel reasons. The sheet is
 * built with the caller's selection callback, plus DismissActionSheet so it can close itself. It
 * is then wrapped in a dynamic view that slides in from the bottom. _currentDynamicView is set
 * when the sheet is shown. It is cleared only when the view manager raises ViewDismissing for that
 * same view, whether the dismissal came from a tap outside or from the sheet itself.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.AppointmentDetails.Components;
using NormeZo.LoggerFacade;
using NormeZo.UIComponents.Views;
using NormeZo.UIComponents.Views.DynamicViews;

namespace prinevio.Sources.Services.AppointmentMaking.ActionSheets
{
    public class SelectCancelReasonActionSheetService : ISelectCancelReasonActionSheetService
    {
        private readonly IDynamicViewAnimatorManager _dvAnimatorManager;
        /// <summary>
        /// Non-null exactly while a sheet created here is on screen; IsShowing reads this field.
        /// </summary>
        private IDynamicView _currentDynamicView;

        public bool IsShowing => _currentDynamicView != null;

        public SelectCancelReasonActionSheetService(IDynamicViewAnimatorManager dynamicViewAnimator)
        {
            _dvAnimatorManager = dynamicViewAnimator;

            // Subscribing here lets the field reset whichever path closes the view.
            _dvAnimatorManager.ViewManager.ViewDismissing += HandleOnDVManagerViewDismissing;
        }


        public Task Show(ICollection<AppointmentCancelReason> reasons, Func<AppointmentCancelReason, Task> reasonSelectedCallback)
        {
            // A second Show while one sheet is open is ignored and returns a completed task. The
            // first sheet's callback stays in effect.
            if (_currentDynamicView != null)
            {
                Logger.Warn("A select cancel reason action sheet is already showing. Skip show.");
                return Task.FromResult(0);
            }

            var actionSheetView = CreateActionSheet(reasons, reasonSelectedCallback);

            _currentDynamicView = _dvAnimatorManager.CreateWithTranslate(
                actionSheetView,
                AbsoluteViewPosition.Bottom,
                250
            );

            // The last argument is the handler run when the user taps outside the sheet.
            var showTask = _currentDynamicView.Show(
                true,
                false,
                null,
                HandleOnClickOutsideDynamicView
            );
            return showTask;
        }


        public Task DismissActionSheet()
        {
            // When nothing is showing, this returns a completed task, so callers can always await
            // the result.
            return IsShowing ? _currentDynamicView?.Dismiss() : Task.FromResult(0);
        }


        private void HandleOnClickOutsideDynamicView()
        {
            // The returned task is discarded, so the handler does not wait for the dismiss
            // animation.
            DismissActionSheet();
        }


        private void HandleOnDVManagerViewDismissing(object sender, DynamicViewEventArgs args)
        {
            // The comparison is by reference, so dismissals of other dynamic views leave this
            // sheet's state alone.
            if (args.View == _currentDynamicView)
            {
                _currentDynamicView = null;
            }
        }


        private CancelReasonsActionSheetView CreateActionSheet(ICollection<AppointmentCancelReason> reasons, Func<AppointmentCancelReason, Task> reasonSelectedCallback)
        {
            // The reason callback is passed through unchanged, so the sheet view decides whether
            // to dismiss before calling it.
            return new CancelReasonsActionSheetView(reasons, reasonSelectedCallback, DismissActionSheet);
        }
        
        private static readonly ILogger Logger = Log.ForContext<SelectCancelReasonActionSheetService>();

    }
}
