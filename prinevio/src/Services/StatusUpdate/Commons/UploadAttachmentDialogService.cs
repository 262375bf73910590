/*
 * Shows one upload-attachment action view at a time, sliding in from the top, and reuses the view
 * between showings. The three handlers are handed to the view on every show, CurrentView stays set
 * until the view manager's ViewDismissing event reports that same view, and the outside-click
 * callback dismisses it.
 */
using NormeZo.UIComponents.Views.DynamicViews;
using NormeZo.UIComponents.Views;
using System;
using Xamarin.Forms;
using System.Threading.Tasks;
using NormeZo.Utils;
using System.Runtime.CompilerServices;
using prinevio.Sources.Pages.StatusUpdate.Confirmation.Attachment.Components;
using System.Windows.Input;

namespace prinevio.Sources.Services.StatusUpdate.Commons
{
    public class UploadAttachmentDialogService : IUploadAttachmentDialogService
    {
        readonly IDynamicViewAnimatorManager _dynViewAnimatorManager;
        public IDynamicView CurrentView { get; private set; }
        StatusUpdateUploadAttachmentActionView ActionView { get; set; }
        static NormeZo.LoggerFacade.ILogger Logger = NormeZo.LoggerFacade.Log.ForContext<UploadAttachmentDialogService>();

        public bool IsShowing => CurrentView != null;

        public UploadAttachmentDialogService(IDynamicViewAnimatorManager dynViewAnimatorManager)
        {
            _dynViewAnimatorManager = dynViewAnimatorManager;
            _dynViewAnimatorManager.ViewManager.ViewDismissing += HandleViewManagerViewDismissing;
        }

        /// <summary>
        /// The view is rebuilt only while nothing is showing, and only if none exists or
        /// forceReresh is true.
        /// </summary>
        public void Init(bool forceReresh = false)
        {
            if (!IsShowing && (ActionView == null || forceReresh))
            {
                ActionView = new StatusUpdateUploadAttachmentActionView();
            }
        }

        public async Task Dismiss()
        {
            // Local copy, because the dismissing handler can clear CurrentView while the dismissal
            // is in progress.
            var currentView = CurrentView;
            if (currentView != null)
            {
                await currentView.Dismiss();
            }
        }

        public Task ShowActionView(ICommand closeCommand, Func<Task> uploadEndCompletionHandler, Func<Task> uploadNewSentHandler)
        {
            // A call while the view is up returns a no-op task and keeps the handlers from the
            // earlier call.
            if (CurrentView != null)
            {
                Logger.Warn("CurrentView is not null -> skip");
                return global::prinevio.Sources.Utils.TaskEx.Nop;
            }

            if (ActionView == null)
            {
                ActionView = new StatusUpdateUploadAttachmentActionView();
            }

            ActionView.InitWithHandlers(closeCommand, uploadEndCompletionHandler, uploadNewSentHandler);
            CurrentView = _dynViewAnimatorManager.CreateWithTranslate(ActionView, AbsoluteViewPosition.Top, 250);
            return CurrentView.Show(true, false, null, HandleOnClickOutsideDynamicView);
        }

        void HandleViewManagerViewDismissing(object sender, DynamicViewEventArgs e)
        {
            if (e?.View != null && e.View == CurrentView)
            {
                CurrentView = null;
            }
        }

        /// <summary>
        /// Starts the dismissal without waiting for it, since this handler returns void.
        /// </summary>
        void HandleOnClickOutsideDynamicView()
        {
            Dismiss().DoNotAwait();
        }
    }
}
