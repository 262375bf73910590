/*
 * Reports user activity on the status-update validation-error page to the analytics proxy. Each
 * call pairs a fixed key with the page's view model.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.StatusUpdate.ValidationError
{
    public class StatusUpdateValidationErrorPageTracker
    {
        /// <summary>
        /// The keys are public constants, so each page action has one stable identifier.
        /// </summary>
        public const string PageLaunchedKey = "StatusUpdateValidationErrorPageTracker.pageLaunched";
        public const string EditButtonClickedKey = "StatusUpdateValidationErrorPageTracker.editButtonClicked";
        public const string AbordButtonClickedKey = "StatusUpdateValidationErrorPageTracker.abordButtonClicked";
        public const string GoBackKey = "StatusUpdateValidationErrorPageTracker.goBack";

        readonly IAnalyticsProxy _proxy;

        public StatusUpdateValidationErrorPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// The page launch is recorded as a screen view, while the three button handlers below
        /// record events.
        /// </summary>
        public virtual void PageLaunched(StatusUpdateValidationErrorsViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

        public virtual void EditButtonClicked(StatusUpdateValidationErrorsViewModel vm)
        {
            _proxy.Event(EditButtonClickedKey, vm);
        }

        public virtual void AbordButtonClicked(StatusUpdateValidationErrorsViewModel vm)
        {
            _proxy.Event(AbordButtonClickedKey, vm);
        }

        public virtual void GoBackClicked(StatusUpdateValidationErrorsViewModel vm)
        {
            _proxy.Event(GoBackKey, vm);
        }
    }
}
