/*
 * Reports analytics events for the upload selection list page. Each public method forwards one
 * fixed key and the calling view model to the injected analytics proxy. PageLaunched goes through
 * the proxy's Screen call, while every other method uses Event. The methods are virtual, so a
 * subclass can override any of them.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Upload.SelectionList
{
    public class UploadSelectionListPageTracker
    {
        /// <summary>
        /// Every key uses the class name as a prefix followed by a camel-case event name. Because
        /// they are public constants, other code can refer to the same strings.
        /// </summary>
        public const string PageLaunchedKey = "UploadSelectionListPageTracker.pageLaunched";
        public const string GoBackClickedKey = "UploadSelectionListPageTracker.goBackClicked";
        public const string NextButtonClickedKey = "UploadSelectionListPageTracker.nextButtonClicked";
        public const string CancelButtonClickedKey = "UploadSelectionListPageTracker.cancelButtonClicked";
        public const string DocumentNameErrorPresentedKey = "UploadSelectionListPageTracker.documentNameErrorPresented";
        public const string FileErrorPresentedKey = "UploadSelectionListPageTracker.fileErrorPresented";
        public const string AddPagePopupOkButtonClickedKey = "UploadSelectionListPageTracker.addPagePopupOkButtonClicked";
        public const string AddPagePopupCancelButtonClickedKey = "UploadSelectionListPageTracker.addPagePopupCancelButtonClicked";

        /// <summary>
        /// Set once in the constructor and used by every tracking method. Nothing here checks it
        /// for null.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        public UploadSelectionListPageTracker(IAnalyticsProxy proxy)
        {   _proxy = proxy; }

        /// <summary>
        /// This is the only method that reports through Screen instead of Event; the view model
        /// calls it from SendEvent each time the page appears.
        /// </summary>
        public virtual void PageLaunched(UploadSelectionListViewModel vm)
        {   _proxy.Screen(PageLaunchedKey, vm); }

        public virtual void GoBackClicked(UploadSelectionListViewModel vm)
        {   _proxy.Event(GoBackClickedKey, vm); }

        public virtual void NextButtonClicked(UploadSelectionListViewModel vm)
        {   _proxy.Event(NextButtonClickedKey, vm); }

        public virtual void CancelButtonClicked(UploadSelectionListViewModel vm)
        {   _proxy.Event(CancelButtonClickedKey, vm); }

        public virtual void DocumentNameErrorPresented(UploadSelectionListViewModel vm)
        {   _proxy.Event(DocumentNameErrorPresentedKey, vm); }

        public virtual void FileErrorPresented(UploadSelectionListViewModel vm)
        {   _proxy.Event(FileErrorPresentedKey, vm); }

        public virtual void AddPagePopupOkButtonClicked(UploadSelectionListViewModel vm)
        {   _proxy.Event(AddPagePopupOkButtonClickedKey, vm); }

        /// <summary>
        /// Sends the AddPagePopupCancelButtonClickedKey event. The view model calls it from the
        /// cancel branch of the add-page popup.
        /// </summary>
        public virtual void AddPagePopupCancelButton(UploadSelectionListViewModel vm)
        {   _proxy.Event(AddPagePopupCancelButtonClickedKey, vm); }
    }
}
