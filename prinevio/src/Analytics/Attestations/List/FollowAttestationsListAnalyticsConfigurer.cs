/*
 * Builds the exit event for the attestation list page on top of a simple-event base. Initialize
 * registers the screen, the leaving event, the launch message and the back message. A typed click
 * registration then fills the chosen attestation type. Reset gives that field a default value.
 */
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Model.Attestations.Enum;
using prinevio.Sources.Pages.Attestations.List;

namespace prinevio.Sources.Analytics.Attestations.List {
    public class FollowAttestationsListAnalyticsConfigurer : SimpleEventFollowAnalyticsConfigurer<AttestationsListViewModel> {
        public const string ATTESTATIONS_LISTE = "Liste attestations";
        public const string EVT_ON_LEAVING = "Mes attestations Liste";

        public FollowAttestationsListAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics) : base(followAnalytics) {
        }

        public override void Initialize() {
            Initialize(ATTESTATIONS_LISTE,
                EVT_ON_LEAVING,
                "AttestationsListPageTracker.pageLaunched",
                "AttestationsListPageTracker.goBackButtonClicked");
            RegisterEvent<AttestationType>("AttestationsListPageTracker.attestationClicked", HandleAttestationClicked);
        }

        /// <summary>
        /// After the base reset, this writes N/A into the exit type field, so the field has a value
        /// when the user leaves without clicking an attestation.
        /// </summary>
        public override void Reset() {
            base.Reset();
            ExitEvent["Type attestation sortie"] = "N/A";
        }

        /// <summary>
        /// Each click overwrites both fields, so after several clicks only the last one remains.
        /// </summary>
        private void HandleAttestationClicked(AttestationsListViewModel vm, AttestationType type) {
            ExitEvent["Type attestation sortie"] = AnalyticsAttestationsConstants.AttestationTypeKeys[type];
            ExitEvent.ExitAction = "Attestation";
        }
    }
}
