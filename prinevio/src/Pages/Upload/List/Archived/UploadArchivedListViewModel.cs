/*
 * Adapts the shared upload list view model to archived uploads and routes its analytics events.
 * The view model plugs an archived model into the common base. Tab appearances go to the archived
 * page tracker. Load-more and detail clicks go to the list tracker that the base holds.
 */
using System.Collections.Generic;
using GalaSoft.MvvmLight.Messaging;
using prinevio.Sources.Model.Session;
using prinevio.Sources.Model.Upload;
using prinevio.Sources.Model.Upload.Data;
using prinevio.Sources.Services.Authenticated;

namespace prinevio.Sources.Pages.Upload.List.Archived
{
    public class UploadArchivedListViewModel : UploadListViewModelBase<IUploadArchivedModel>
    {
        private readonly UploadArchivedListPageTracker _tracker;

        public UploadArchivedListViewModel(ISessionManager session, ILoginNavigationService navigationService, IUploadArchivedModel model, UploadArchivedListPageTracker tracker, IMessenger messenger, UploadListPageTracker listtracker) : base(session, navigationService, model, messenger, listtracker)
        {
            _tracker = tracker;
        }

        /// <summary>
        /// Each call sends a fresh screen event, so every time the tab reappears another launch is
        /// reported.
        /// </summary>
        public void OnTabAppearing()
        {
            _tracker.PageLaunched(this);
        }

        public override void SendLoadMoreResultClicked()
        {
            ListPageTracker.LoadMoreResultClicked(this);
        }

        public override void SendLoadDetailClicked(UploadSummary summary)
        {
            // The summary is always sent with the flag set to true.
            ListPageTracker.DetailClicked(summary, true);
        }
    }
}
