/*
 * Reports activity on the attestation confirmation page through an injected IAnalyticsProxy: the
 * page launch as a screen view and each button press as an event, each call passing the view model
 * along.
 */
using SeldeTo.Analytics;

namespace prinevio.Sources.Pages.Attestations.Confirmation
{
    public class AttestationsConfirmationPageTracker
    {
        /// <summary>
        /// Keys are prefixed with the class name, so this one is
        /// "AttestationsConfirmationPageTracker.pageLaunched".
        /// </summary>
        public const string PageLaunchedKey = nameof(AttestationsConfirmationPageTracker) + ".pageLaunched";
        public const string GoToHomeClickedKey = nameof(AttestationsConfirmationPageTracker) + ".goToHomeClicked";
        public const string GoToAttestationsListClickedKey = nameof(AttestationsConfirmationPageTracker) + ".goToAttestationsListClicked";
        public const string GoBackButtonClickedKey = nameof(AttestationsConfirmationPageTracker) + ".goBackButtonClicked";

        private readonly IAnalyticsProxy _proxy;

        public AttestationsConfirmationPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        public virtual void PageLaunched(AttestationsConfirmationViewModel vm) => _proxy.Screen(PageLaunchedKey, vm);

        public virtual void GoToHomeClicked(AttestationsConfirmationViewModel vm) => _proxy.Event(GoToHomeClickedKey, vm);

        public virtual void GoToAttestationsListClicked(AttestationsConfirmationViewModel vm) => _proxy.Event(GoToAttestationsListClickedKey, vm);

        /// <summary>
        /// Reported under GoBackButtonClickedKey, although the method name leaves out "Button".
        /// </summary>
        public virtual void GoBackClicked(AttestationsConfirmationViewModel vm) => _proxy.Event(GoBackButtonClickedKey, vm);
    }
}
