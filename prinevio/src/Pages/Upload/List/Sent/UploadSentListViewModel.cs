/*
 * Adapts the shared upload list view model for sent uploads. It reports a page launch whenever its
 * tab appears and sends load-more and detail taps to the shared list tracker.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Pages.Upload.List.Sent
{
    public class UploadSentListViewModel : UploadListViewModelBase<IUploadSentModel>
    {
        private readonly UploadSentListPageTracker _tracker;

        public UploadSentListViewModel(ISessionManager session, ILoginNavigationService navigationService, IUploadSentModel model, UploadSentListPageTracker tracker, IMessenger messenger, UploadListPageTracker listtracker) : base(session, navigationService, model, messenger, listtracker)
        {
            _tracker = tracker;
        }

        /// <summary>
        /// Reports on every call, so each return to the tab is logged again.
        /// </summary>
        public void OnTabAppearing()
        {
            _tracker.PageLaunched(this);
        }

        public override void SendLoadMoreResultClicked()
        {
            ListPageTracker.LoadMoreResultClicked( this );
        }

        public override void SendLoadDetailClicked( UploadSummary summary)
        {
            // Detail taps from this sent list pass false as the tracker's second argument.
            ListPageTracker.DetailClicked( summary, false );
        }
    }
}
