/*
 * Manages one bottom-anchored attachment upload picker at a time through the dynamic-view
 * animator, tracking it in _currentDynamicView, which the view manager's ViewDismissing event
 * clears when that view goes away. A second show while one is tracked is skipped with a warning.
 * Choosing an attachment dismisses the picker and then passes the attachment to the caller's
 * callback. Unlike the choice sheet, tapping outside closes the picker.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Model.EnrichedActualization.Data;
using prinevio.Sources.Pages.EnrichedActualization.Confirmation.Attachment.Components.Upload;
using NormeZo.LoggerFacade;
using NormeZo.UIComponents.Views;
using NormeZo.UIComponents.Views.DynamicViews;

namespace prinevio.Sources.Services.EnrichedActualization.ActionSheets
{
    public class UploadAttachmentDialogService : IUploadAttachmentDialogService
    {
        private readonly IDynamicViewAnimatorManager _dvAnimatorManager;
        /// <summary>
        /// Null when no picker is tracked; set on show and cleared only in
        /// HandleOnDVManagerViewDismissing.
        /// </summary>
        private IDynamicView _currentDynamicView;

        public UploadAttachmentDialogService(IDynamicViewAnimatorManager dynamicViewAnimator)
        {
            _dvAnimatorManager = dynamicViewAnimator;
            _dvAnimatorManager.ViewManager.ViewDismissing += HandleOnDVManagerViewDismissing;
        }

        public bool IsShowing => _currentDynamicView != null;

        public Task ShowChoicesActionSheet(Func<DacAttachmentData, Task> onSelectionCallback)
        {
            if (_currentDynamicView != null)
            {
                Logger.Warn("An upload action sheet is already showing. Skip show.");
                // Returns a completed task so a skipped show can still be awaited; the new
                // callback is never registered.
                return Task.FromResult(0);
            }

            var actionSheet = CreateActionSheet(onSelectionCallback);
            _currentDynamicView = _dvAnimatorManager.CreateWithTranslate(actionSheet, AbsoluteViewPosition.Bottom);
            return _currentDynamicView.Show(true, false, null, HandleOnClickOutsideDynamicView, null);
        }

        public Task DismissActionSheet()
        {
            // With nothing tracked, returns a completed task instead of dismissing.
            return _currentDynamicView?.Dismiss() ?? Task.FromResult(0);
        }

        private DacAttachmentUploadSelectView CreateActionSheet(Func<DacAttachmentData, Task> onSelectionCallback)
        {
            return new DacAttachmentUploadSelectView(async attachment =>
            {
                await DismissActionSheet();
                // Runs after the dismissal has completed, so the callback sees the picker already
                // dismissed.
                await onSelectionCallback?.Invoke(attachment);
            });
        }

        private void HandleOnClickOutsideDynamicView()
        {
            // The returned dismiss task is not awaited; the handler returns at once.
            DismissActionSheet();
        }

        private void HandleOnDVManagerViewDismissing(object sender, DynamicViewEventArgs args)
        {
            // Reference comparison ensures that only the dismissal of this picker clears the
            // field.
            if (args.View == _currentDynamicView)
                _currentDynamicView = null;
        }

        private static readonly ILogger Logger = Log.ForContext<UploadAttachmentDialogService>();
    }
}
