/*
 * Shows at most one bottom-anchored action sheet listing a subject's sub-subjects.
 * _currentDynamicView tracks the open sheet and is cleared when the view manager raises
 * ViewDismissing for that view. Picking a sub-subject first awaits the sheet's dismissal, and only
 * then calls the caller's callback with both the subject and the chosen sub-subject. Tapping
 * outside the sheet, or the sheet's own dismiss action, closes it through DismissActionSheet.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.AppointmentMaking.Data;
using prinevio.Sources.Pages.Agent.AppointmentMaking.Pages.Subjects.Components;
using NormeZo.LoggerFacade;
using NormeZo.UIComponents.Views;
using NormeZo.UIComponents.Views.DynamicViews;

namespace prinevio.Sources.Services.AppointmentMaking.ActionSheets
{
    public class SelectSubSubjectActionSheetService : ISelectSubSubjectActionSheetService
    {
        private readonly IDynamicViewAnimatorManager _dvAnimatorManager;
        /// <summary>
        /// Non-null only between a successful show and the ViewDismissing event for the same view.
        /// </summary>
        private IDynamicView _currentDynamicView;

        public bool IsShowing => _currentDynamicView != null;
        
        
        public SelectSubSubjectActionSheetService(IDynamicViewAnimatorManager dynamicViewAnimator)
        {
            _dvAnimatorManager = dynamicViewAnimator;

            _dvAnimatorManager.ViewManager.ViewDismissing += HandleOnDVManagerViewDismissing;
        }
        
        
        public Task ShowSelectSubSubjectActionSheet(Subject subject, Func<Subject, SubSubject, Task> onSelectSubSubjectCallback)
        {
            // If a sheet is already open, a repeated request is skipped with a completed task
            // instead of stacking a second sheet.
            if (_currentDynamicView != null)
            {
                Logger.Warn("A select subsubject action sheet is already showing. Skip show.");
                return Task.FromResult(0);
            }
            
            var actionSheetView = CreateActionSheet(subject, onSelectSubSubjectCallback);

            // The sheet is placed at the bottom of the screen and built with a translate
            // animation.
            _currentDynamicView = _dvAnimatorManager.CreateWithTranslate(
                actionSheetView,
                AbsoluteViewPosition.Bottom,
                250
            );
            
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
            // Completes at once when no sheet is showing.
            return _currentDynamicView?.Dismiss() ?? Task.FromResult(0);
        }
        
        private SelectSubSubjectActionSheetView CreateActionSheet(Subject subject, Func<Subject, SubSubject, Task> onSelectSubSubjectCallback)
        {
            // The selection callback is wrapped so that the sheet is dismissed and awaited first.
            // The caller's callback then runs with the subject captured here, not one supplied by
            // the view.
            return new SelectSubSubjectActionSheetView(
                subject,
                async subSubject =>
                {
                    await DismissActionSheet();
                    await onSelectSubSubjectCallback(subject, subSubject);
                },
                DismissActionSheet
            );
        }
        
        private void HandleOnClickOutsideDynamicView()
        {
            // Fire-and-forget: the dismiss task is not awaited.
            DismissActionSheet();
        }
        
        
        private void HandleOnDVManagerViewDismissing(object sender, DynamicViewEventArgs args)
        {
            // Only the tracked view clears the field, so dismissing an unrelated dynamic view does
            // not mark this sheet as closed.
            if (args.View == _currentDynamicView)
            {
                _currentDynamicView = null;
            }
        }

        private static readonly ILogger Logger = Log.ForContext<SelectSubSubjectActionSheetService>();

    }
}
