/*
 * Reports activity on the upload introduction page to analytics by forwarding each call to the
 * injected IAnalyticsProxy with a fixed key and the page's view model. The page launch is sent as
 * a screen view, and going back, cancel and next are sent as events.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Upload.Introduction {
    public class UploadIntroductionPageTracker {
        readonly IAnalyticsProxy _proxy;
        /// <summary>
        /// The keys are public constants prefixed with the class name, so other code can refer to
        /// the same recorded names.
        /// </summary>
        public const string PageLaunchedKey = "UploadIntroductionPageTracker.pageLaunched";
        public const string GoBackKey = "UploadIntroductionPageTracker.goBack";
        public const string CancelButtonClickedKey = "UploadIntroductionPageTracker.cancelButtonClicked";
        public const string NextButtonClickedKey = "UploadIntroductionPageTracker.nextButtonClicked";

        public UploadIntroductionPageTracker(IAnalyticsProxy proxy) {
            _proxy = proxy;
        }
        #region Public Methods
        public virtual void PageLaunched(UploadIntroductionViewModel vm) {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void GoBack(UploadIntroductionViewModel vm) {
            _proxy.Event(GoBackKey, vm);
        }

        public virtual void CancelButtonClicked(UploadIntroductionViewModel vm) {
            _proxy.Event(CancelButtonClickedKey, vm);
        }

        public virtual void NextButtonClicked(UploadIntroductionViewModel vm) {
            _proxy.Event(NextButtonClickedKey, vm);
        }
        #endregion
    }
}
