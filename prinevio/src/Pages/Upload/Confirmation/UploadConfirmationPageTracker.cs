/*
 * Reports confirmation page activity to analytics, with each method forwarding a fixed key and the
 * view model to the injected proxy. The page launch goes out as a screen view, and the three
 * button actions go out as events.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Upload.Confirmation
{
    public class UploadConfirmationPageTracker : IUploadConfirmationPageTracker
    {
        /// <summary>
        /// These are public constants, so editing a value changes the name recorded in analytics.
        /// </summary>
        public const string PageLaunchedKey = "UploadConfirmationPageTracker.pageLaunched";
        public const string EndButtonClickedKey = "UploadConfirmationPageTracker.endButtonClicked";
        public const string NewSentButtonClickedKey = "UploadConfirmationPageTracker.newSentButtonClicked";
        public const string GoBackKey = "UploadConfirmationPageTracker.goBack";

        readonly IAnalyticsProxy _proxy;

        public UploadConfirmationPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public void PageLaunched(IUploadConfirmationViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public void EndButtonClicked(IUploadConfirmationViewModel vm)
        {
            _proxy.Event(EndButtonClickedKey, vm);
        }

        public void NewSentButtonClicked(IUploadConfirmationViewModel vm)
        {
            _proxy.Event(NewSentButtonClickedKey, vm);
        }

        public void GoBackClicked(IUploadConfirmationViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }
    }
}
