/*
 * Base page for upload screens that offer an expandable action sheet for picking a file source.
 * When the view model raises OnShouldOpenActionView, the page builds a fresh
 * UploadSourceActionView from the requested action, the file being replaced and an optional
 * callback. It installs that view in ActionView, attaches a new status bar animator and opens the
 * sheet. While the sheet is visible, the back button closes it instead of leaving the page. On
 * dispose, the animator and the view model subscription are released.
 */
using System;
using System.Threading.Tasks;
using SeldeTo.Core.Component.Navigation;
using SeldeTo.Core.Component.Navigation.Page;
using prinevio.Sources.Pages.Component;
using prinevio.Sources.Pages.Constants;
using prinevio.Sources.Pages.Upload.SelectionList;
using prinevio.Sources.Pages.Upload.SelectionList.Components;
using SeldeTo.Core.Component.ExpandableActionSheet;
using prinevio.Sources.Domains.Storage;

namespace prinevio.Sources.Pages.Upload
{
    public class UploadWithActionViewBasePage : PeContentPage, IPageWithActionView
    {
        public UploadWithActionViewBasePage(IPePageViewModel context) : base(context)
        {
            Vm.OnShouldOpenActionView += HandleOnShouldOpenActionView;
        }

        ExpandableActionSheetStatusBarAnimator StatusBarAnimator { get; set; }

        public virtual ExpandableActionSheet ActionView { get; }

        public override void RemoveListenersOnDispose()
        {
            if (StatusBarAnimator != null)
            {
                StatusBarAnimator.Dispose();
            }
            if (Vm != null)
            {
                Vm.OnShouldOpenActionView -= HandleOnShouldOpenActionView;
            }
            base.RemoveListenersOnDispose();
        }

        public new IUploadViewModelWithActionView Vm { get { return Vm<IUploadViewModelWithActionView>(); } }

        protected override bool OnBackButtonPressed()
        {
            if (ActionView.IsVisible)
            {
                ActionView.Close.Execute(null);
                return true;
            }
            else
            {
                return base.OnBackButtonPressed();
            }
        }

        void HandleOnShouldOpenActionView(UploadAddFileAction addFileAction, IFileEx oldFile = null, Func<Task> callback = null)
        {
            if (StatusBarAnimator != null)
            {
                // The previous animator is detached first, so only the animator for the current
                // opening drives the status bar.
                StatusBarAnimator.Dispose();
            }

            var view = new UploadSourceActionView();
            // The file is passed through only when it is an IUploadableFile; otherwise the as cast
            // hands null to Initialize.
            view.Initialize(addFileAction, oldFile as SeldeTo.GED.IUploadableFile, callback);
            ActionView.ExpandableContentView = view;
            StatusBarAnimator = new ExpandableActionSheetStatusBarAnimator(ActionView, UIConstants.STATUS_BAR_COLOR, UIConstants.STATUS_BAR_DARK_COLOR);
            ActionView.Open.Execute(null);
        }
    }
}
