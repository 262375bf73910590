/*
 * Fills the follow-analytics exit event for the simple attestation page. Initialize hands the base
 * class this screen name, the exit event name and the page-launch and go-back tracker keys, then
 * registers handlers for the post and PDF buttons. Each button handler sets the exit action and
 * writes the attestation type and export nature into the exit event. Reset puts the three custom
 * fields back to "N/A", so any field a path leaves untouched still has a value.
 */
using System;
using prinevio.Sources.Model.Attestations.Enum;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Attestations;
using prinevio.Sources.Pages.Attestations.Simple;

namespace prinevio.Sources.Analytics.Attestations.Simple
{
	public class FollowAttestationsSimpleAnalyticsConfigurer : SimpleEventFollowAnalyticsConfigurer<AttestationsSimpleViewModel>
    {
        public const string ATTESTATIONS_CHOIX_FORMAT = "Choix format attestation";
        public const string EVT_ON_LEAVING = "Mes Attestations Obtenir l'attestation";

        public FollowAttestationsSimpleAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
            : base(followAnalytics)
        {
        }

        public override void Initialize()
		{
			base.Initialize(ATTESTATIONS_CHOIX_FORMAT, EVT_ON_LEAVING, "AttestationsSimplePageTracker.pageLaunched", "AttestationsSimplePageTracker.goBackButtonClicked");
            RegisterEvent("AttestationsSimplePageTracker.postButtonClicked", HandlePostClicked);
            RegisterEvent("AttestationsSimplePageTracker.pdfButtonClicked", HandlePdfClicked);
        }

        private void HandlePdfClicked(AttestationsViewModelBase vm)
        {
            base.ExitEvent.ExitAction = "PDF";
            UpdateEvent(vm, exportType: "PDF");
        }

        private void HandlePostClicked(AttestationsViewModelBase vm)
        {
            base.ExitEvent.ExitAction = "Courrier";
            UpdateEvent(vm, exportType: "Courrier");
        }

        /// <summary>
        /// Always overwrites "Type attestation" from the view model's attestation type. It writes
        /// "Nature export" only when an export type is given, so the go-back path keeps whatever
        /// value the field already has, which is "N/A" after Reset.
        /// </summary>
        private void UpdateEvent(AttestationsViewModelBase vm, string exportType = null)
        {
			base.ExitEvent["Type attestation"] = AnalyticsAttestationsConstants.AttestationTypeKeys[vm.Attestation.AttestationType];
			if(exportType != null)
				base.ExitEvent["Nature export"] = exportType;
        }

        public override void Reset()
        {
            // The base reset runs first, and the defaults are written after it. "Période" is never
            // set anywhere else in this class, so it stays "N/A" on this page.
            base.Reset();
			base.ExitEvent["Type attestation"] = "N/A";
			base.ExitEvent["Période"] = "N/A";
			base.ExitEvent["Nature export"] = "N/A";
        }

		/// <summary>
		/// After the base go-back handling, only the attestation type is recorded; no export type
		/// is passed.
		/// </summary>
		public override void HandleGoBack(AttestationsSimpleViewModel vm)
		{
			base.HandleGoBack(vm);
			UpdateEvent(vm);
		}
	}
}
