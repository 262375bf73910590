/*
 * Reports analytics for the attestations list page through an injected proxy. Opening the page is
 * sent as a screen record, while attestation clicks and back-button clicks are sent as events.
 * Each call is tagged with its constant key and the view model.
 */
using NormeZo.Logging;
using SeldeTo.Analytics;
using prinevio.Sources.Model.Attestations.Enum;

namespace prinevio.Sources.Pages.Attestations.List
{
    public class AttestationsListPageTracker  
    {
        public const string PageLaunchedKey = "AttestationsListPageTracker.pageLaunched";
		public const string AttestationClickedKey = "AttestationsListPageTracker.attestationClicked";
		public const string GoBackButtonClickedKey = "AttestationsListPageTracker.goBackButtonClicked";

		readonly IAnalyticsProxy _proxy;
        public AttestationsListPageTracker(IAnalyticsProxy proxy)
        {
            _proxy = proxy;
        }

        /// <summary>
        /// Virtual, like the other reporting methods, so a subclass can replace what is sent.
        /// </summary>
        public virtual void PageLaunched(AttestationsListViewModel vm)
        {
            _proxy.Screen(PageLaunchedKey, vm);
        }

		/// <summary>
		/// The attestation type is passed to the proxy along with the key and view model.
		/// </summary>
		public virtual void AttestationClicked(AttestationsListViewModel vm, AttestationType attestationType)
		{
			_proxy.Event(AttestationClickedKey, vm, attestationType);
		}

		public virtual void GoBackButtonClicked(AttestationsListViewModel vm)
		{
			_proxy.Event(GoBackButtonClickedKey, vm);
		}
	}
}
