/*
 * Manages one upload-source action view, shown as an animated dynamic view in the center of the
 * screen. ShowActionView sets CurrentView and refuses to show a second view while one is up. The
 * view manager's ViewDismissing event clears CurrentView when that same view goes away, however it
 * was dismissed. The ActionView instance is reused between shows and is recreated only by Init or
 * when missing.
 */
using System;
using System.Threading.Tasks;
using prinevio.Sources.Pages.Upload.SelectionList;
using prinevio.Sources.Pages.Upload.SelectionList.Components;
using prinevio.Sources.Utils;
using NormeZo.LoggerFacade;
using NormeZo.UIComponents.Views;
using NormeZo.UIComponents.Views.DynamicViews;

namespace prinevio.Sources.Services.Upload
{
    public class UploadSourceDialogService : IUploadSourceDialogService
    {
        private static ILogger Logger = Log.ForContext<UploadSourceDialogService>();
        private readonly IDynamicViewAnimatorManager _dynViewAnimatorManager;

        public UploadSourceDialogService(IDynamicViewAnimatorManager dynViewAnimatorManager)
        {
            _dynViewAnimatorManager = dynViewAnimatorManager;
            _dynViewAnimatorManager.ViewManager.ViewDismissing += HandleViewManagerViewDismissing;
        }

        public IDynamicView CurrentView { get; private set; }
        private UploadSourceActionView ActionView { get; set; }

        public bool IsShowing => CurrentView != null;

        /// <summary>
        /// Recreates the action view only while nothing is shown, and then only if none exists yet
        /// or forceReresh is true.
        /// </summary>
        public void Init(bool forceReresh = false)
        {
            if (!IsShowing && (ActionView == null || forceReresh))
            {
                ActionView = new UploadSourceActionView();
            }
        }

        public async Task Dismiss()
        {
            // CurrentView is not cleared here; HandleViewManagerViewDismissing clears it when the
            // manager raises ViewDismissing.
            if (CurrentView != null)
            {
                await CurrentView.Dismiss();
            }
        }

        public Task ShowActionView(UploadAddFileAction addFileAction,
            SeldeTo.GED.IUploadableFile oldFile = null,
            Func<Task> callback = null)
        {
            // A second call while a view is up is logged and ignored, and its callback is not
            // used.
            if (CurrentView != null)
            {
                Logger.Warn("CurrentView is not null -> skip");
                return TaskEx.Nop;
            }

            if (ActionView == null)
            {
                ActionView = new UploadSourceActionView();
            }

            ActionView.Initialize(addFileAction, oldFile, callback);

            CurrentView = _dynViewAnimatorManager.CreateWithTranslate(ActionView, AbsoluteViewPosition.Center, 250, 0);

            return CurrentView.Show(true, false, null, HandleOnClickOutsideDynamicView);
        }

        private void HandleViewManagerViewDismissing(object sender, DynamicViewEventArgs e)
        {
            // Only the view this service showed clears CurrentView; dismissals of other dynamic
            // views leave it set.
            if (e?.View != null && e.View == CurrentView)
            {
                CurrentView = null;
            }
        }

        private void HandleOnClickOutsideDynamicView()
        {
            // A click outside starts the dismissal without awaiting it.
            NormeZo.Utils.TaskExtensions.DoNotAwait(Dismiss());
        }
    }
}
