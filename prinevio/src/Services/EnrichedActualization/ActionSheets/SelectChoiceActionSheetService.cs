/*
 * Shows one bottom-anchored choice action sheet at a time through the dynamic-view animator and
 * tracks it in _currentDynamicView. A show request while a sheet is tracked is skipped with a
 * warning. The field is cleared by the view manager's ViewDismissing event for the tracked view,
 * not by DismissActionSheet itself, so IsShowing stays true until that event fires. Picking a
 * choice dismisses the sheet and then runs the caller's callback with the chosen index; tapping
 * outside only unselects the sheet, which stays open.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using prinevio.Sources.Pages.EnrichedActualization.Components;
using NormeZo.LoggerFacade;
using NormeZo.UIComponents.Views;
using NormeZo.UIComponents.Views.DynamicViews;

namespace prinevio.Sources.Services.EnrichedActualization.ActionSheets
{
    public class SelectChoiceActionSheetService : ISelectChoiceActionSheetService
    {
        private readonly IDynamicViewAnimatorManager _dvAnimatorManager;
        /// <summary>
        /// Null when no sheet is tracked; set by ShowChoicesActionSheet and cleared only by the
        /// dismissing handler.
        /// </summary>
        private IDynamicView _currentDynamicView;

        public SelectChoiceActionSheetService(IDynamicViewAnimatorManager dvAnimatorManager)
        {
            _dvAnimatorManager = dvAnimatorManager;
            // The handler compares views by reference, so dismissals of other views leave the
            // tracked sheet in place, while a dismissal of this sheet from any source releases it.
            _dvAnimatorManager.ViewManager.ViewDismissing += HandleDVManagerViewDismissing;
        }

        public Task ShowChoicesActionSheet(string title, List<string> choices, Func<int, Task> onSelectionCallback)
        {
            if (_currentDynamicView != null)
            {
                Logger.Warn("A choice ActionSheet is already being displayed. skip show");
                // Returns a completed task so callers can still await a skipped show; the new
                // callback is never registered.
                return Task.FromResult(0);
            }

            var actionSheet = CreateActionSheet(title, choices, onSelectionCallback);
            _currentDynamicView = _dvAnimatorManager.CreateWithTranslate(actionSheet, AbsoluteViewPosition.Bottom);
            return _currentDynamicView.Show(true, false, null, HandleOnClickOutsideDynamicView, null);
        }

        public async Task DismissActionSheet()
        {
            if (_currentDynamicView != null)
                await _currentDynamicView.Dismiss();
        }

        public bool IsShowing => _currentDynamicView != null;

        private void HandleDVManagerViewDismissing(object sender, DynamicViewEventArgs e)
        {
            if (e.View == _currentDynamicView)
                _currentDynamicView = null;
        }

        private void HandleOnClickOutsideDynamicView()
        {
            // The cast holds because the tracked view is only ever built around a
            // SelectChoiceActionSheet from CreateActionSheet.
            var selectChoiceActionSheet = (SelectChoiceActionSheet)_currentDynamicView.View;
            selectChoiceActionSheet.Unselect();
        }

        private SelectChoiceActionSheet CreateActionSheet(string title, List<string> choices, Func<int, Task> onSelectionCallback)
        {
            var actionSheet = new SelectChoiceActionSheet
            {
                Title = title
            };
            // Awaiting the dismissal first means the caller's callback runs only after the sheet
            // has been dismissed.
            actionSheet.Initialize(choices, async selection =>
            {
                await DismissActionSheet();
                await onSelectionCallback(selection);
            });
            return actionSheet;
        }

        private static readonly ILogger Logger = Log.ForContext<SelectChoiceActionSheetService>();
    }
}
