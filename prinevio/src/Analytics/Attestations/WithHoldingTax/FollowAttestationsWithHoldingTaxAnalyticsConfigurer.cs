/*
 * Fills the follow-analytics exit event for the withholding-tax attestation page. Initialize
 * passes no screen name to the base class; HandlePageLaunched sets it instead. The post and PDF
 * handlers set the exit action, then write the attestation type, the period and the export nature.
 * Reset restores "N/A" in the three custom fields.
 */
using System;
using SeldeTo.Analytics.Providers.FollowAnalytics;
using prinevio.Sources.Pages.Attestations.WithHoldingTax;

namespace prinevio.Sources.Analytics.Attestations.WithHoldingTax
{
	public class FollowAttestationsWithHoldingTaxAnalyticsConfigurer : SimpleEventFollowAnalyticsConfigurer<AttestationsWithHoldingTaxViewModel>
	{
		public const string SCREEN_NAME = "Choix attestation périodes prélèvement source";
		public const string EVT_ON_LEAVING = "Mes Attestations Obtenir l'attestation";

		public FollowAttestationsWithHoldingTaxAnalyticsConfigurer(IFollowAnalyticsFacade followAnalytics)
			: base(followAnalytics)
		{
		}

		public override void Initialize()
		{
			base.Initialize(null, EVT_ON_LEAVING, "AttestationsWithHoldingTaxPageTracker.pageLaunched", "AttestationsWithHoldingTaxPageTracker.goBackButtonClicked");
			RegisterEvent("AttestationsWithHoldingTaxPageTracker.postButtonClicked", HandlePostClicked);
			RegisterEvent("AttestationsWithHoldingTaxPageTracker.pdfButtonClicked", HandlePdfClicked);
		}

		/// <summary>
		/// ScreenName is set before the base handler runs, so the base code already sees the name
		/// when it handles the launch.
		/// </summary>
		public override void HandlePageLaunched(AttestationsWithHoldingTaxViewModel vm)
		{
			ScreenName = SCREEN_NAME;
			base.HandlePageLaunched(vm);
		}

		private void HandlePdfClicked(AttestationsWithHoldingTaxViewModel vm)
		{
			base.ExitEvent.ExitAction = "PDF";
			UpdateEvent(vm, exportType: "PDF");
		}

		private void HandlePostClicked(AttestationsWithHoldingTaxViewModel vm)
		{
			base.ExitEvent.ExitAction = "Courrier";
			UpdateEvent(vm, exportType: "Courrier");
		}

        private void UpdateEvent(AttestationsWithHoldingTaxViewModel vm, string exportType)
		{
			base.ExitEvent["Type attestation"] = AnalyticsAttestationsConstants.AttestationTypeKeys[vm.Attestation.AttestationType];
			// The period is first written from the period-type key table. For one-year
			// attestations it is then replaced below by a label relative to the current year.
			base.ExitEvent["Période"] = AnalyticsAttestationsConstants.AttestationPeriodTypeKeys[vm.CurrentAttestationPeriodType];

			// The current year and the two years before it are each turned into text and compared
			// with YearSelected. For example, with CurrentYear 10 the value "9" gives "N-1", while
			// "7" matches none of them and stays "N/A".
			if (vm.CurrentAttestationPeriodType.Equals(Pages.Attestations.AttestationPeriodType.ONE_YEAR))
			{
				var thisYear = vm.CurrentYear;
				var label = "N/A";

				if (thisYear.ToString().Equals(vm.YearSelected)) label = "N";
				else if ((thisYear - 1).ToString().Equals(vm.YearSelected)) label = "N-1";
				else if ((thisYear - 2).ToString().Equals(vm.YearSelected)) label = "N-2";

				base.ExitEvent["Période"] = label;
			}

			base.ExitEvent["Nature export"] = exportType;
		}

		public override void Reset()
		{
			base.Reset();
			base.ExitEvent["Type attestation"] = "N/A";
			base.ExitEvent["Période"] = "N/A";
			base.ExitEvent["Nature export"] = "N/A";
		}

		/// <summary>
		/// Unlike the button handlers, this only refreshes the attestation type; the period and
		/// export nature keep their current values.
		/// </summary>
		public override void HandleGoBack(AttestationsWithHoldingTaxViewModel vm)
		{
			base.HandleGoBack(vm);
			base.ExitEvent["Type attestation"] = AnalyticsAttestationsConstants.AttestationTypeKeys[vm.Attestation.AttestationType];
		}
	}
}
