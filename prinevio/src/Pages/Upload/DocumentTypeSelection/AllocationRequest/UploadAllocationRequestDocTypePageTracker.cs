/*
 * Reports user activity on the allocation-request document-type page to an analytics proxy. Each
 * method sends one fixed key with the view model as its only argument. Page launch goes through
 * Screen, while back and button clicks go through Event.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Upload.DocumentTypeSelection.AllocationRequest
{
    /// <summary>
    /// Tracking class for events related to document type selection for allocation request.
    /// </summary>
    public class UploadAllocationRequestDocTypePageTracker
    {
        /// <summary>
        /// Each key is the class name plus an event name, and changing one changes what analytics
        /// receives.
        /// </summary>
        public const string PageLaunchedKey = "UploadAllocationRequestDocTypePageTracker.pageLaunched";
        public const string GoBackClickedKey = "UploadAllocationRequestDocTypePageTracker.goBackClicked";
        public const string NextButtonClickedKey = "UploadAllocationRequestDocTypePageTracker.nextButtonClicked";
        public const string CancelButtonClickedKey = "UploadAllocationRequestDocTypePageTracker.cancelButtonClicked";
        /// <summary>
        /// Supplied by the constructor without a null check, so every method needs it set.
        /// </summary>
        private readonly IAnalyticsProxy _proxy;

        public UploadAllocationRequestDocTypePageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(UploadAllocationRequestDocTypeViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, new object[] { vm });
        }

        public virtual void GoBackClicked(UploadAllocationRequestDocTypeViewModel vm)
        {
            _proxy.Event(GoBackClickedKey, new object[] { vm });
        }

        public virtual void NextButtonClicked(UploadAllocationRequestDocTypeViewModel vm)
        {
            _proxy.Event(NextButtonClickedKey, new object[] { vm });
        }

        public virtual void CancelButtonClicked(UploadAllocationRequestDocTypeViewModel vm)
        {
            _proxy.Event(CancelButtonClickedKey, new object[] { vm });
        }

    }
}
