/*
 * Sends AT Internet tags for the withholding-tax attestation page. The constructor stores the
 * facade and registers everything at once, so there is no separate setup call. The page-launch
 * event is registered with a fixed screen name, while the post and PDF button events go to
 * handlers that choose an action tag. Each handler picks its tag from the period type and, for
 * one-year attestations, from how the selected year relates to CurrentYear.
 */
using prinevio.Sources.Pages.Attestations.WithHoldingTax;
using System;
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.Attestations;

namespace prinevio.Sources.Analytics.Attestations.WithHoldingTax
{
	public class XitiAttestationsWithHoldingTaxAnalyticsConfigurer
	{
		private readonly IAtInternetFacade _facade;

		/// <summary>
		/// Fixed screen name registered for the page-launch event, whatever the view model holds.
		/// </summary>
		internal static readonly string SCREEN_NAME = Screens.Name("Attestations", "Choix_periodes_prelevement_source");
		/// <summary>
		/// The PDF tags are marked as downloads and the mail ("Courrier") tags as navigation. There
		/// is one tag per combination of relative year, or a custom period, with an export channel.
		/// </summary>
		public static readonly ActionTag CLIC_YEAR_PDF = Tags.Name("Attestations", "PDF", "Attestation_prelevement_source_annee_N_PDF").Download();
		public static readonly ActionTag CLIC_YEAR_COURRIER = Tags.Name("Attestations", "Courrier", "Attestation_prelevement_source_annee_N_courrier").Navigation();
		public static readonly ActionTag CLIC_PREVIOUS_YEAR_PDF = Tags.Name("Attestations", "PDF", "Attestation_prelevement_source_annee_N-1_PDF").Download();
		public static readonly ActionTag CLIC_PREVIOUS_YEAR_COURRIER = Tags.Name("Attestations", "Courrier", "Attestation_prelevement_source_annee_N-1_courrier").Navigation();
		public static readonly ActionTag CLIC_PREVIOUS_PREVIOUS_YEAR_PDF = Tags.Name("Attestations", "PDF", "Attestation_prelevement_source_annee_N-2_PDF").Download();
		public static readonly ActionTag CLIC_PREVIOUS_PREVIOUS_YEAR_COURRIER = Tags.Name("Attestations", "Courrier", "Attestation_prelevement_source_annee_N-2_courrier").Navigation();
		public static readonly ActionTag CLIC_PERIOD_PDF = Tags.Name("Attestations", "PDF", "Attestation_prelevement_source_annee_une_periode_PDF").Download();
		public static readonly ActionTag CLIC_PERIOD_COURRIER = Tags.Name("Attestations", "Courrier", "Attestation_prelevement_source_annee_une_periode_courrier").Navigation();

		public XitiAttestationsWithHoldingTaxAnalyticsConfigurer(IAtInternetFacade facade)
		{
			_facade = facade;
			Initialize();
		}

		private void Initialize()
		{
			_facade.RegisterScreen("AttestationsWithHoldingTaxPageTracker.pageLaunched", SCREEN_NAME);
			_facade.RegisterEvent<AttestationsWithHoldingTaxViewModel>("AttestationsWithHoldingTaxPageTracker.postButtonClicked", HandlePostButtonClicked);
			_facade.RegisterEvent<AttestationsWithHoldingTaxViewModel>("AttestationsWithHoldingTaxPageTracker.pdfButtonClicked", HandlePdfButtonClicked);
		}

        /// <summary>
        /// For ONE_YEAR, CurrentYear, CurrentYear-1 and CurrentYear-2 are each turned into text and
        /// compared with YearSelected, giving the N, N-1 and N-2 tags. A selected year outside
        /// those three sends no tag. PERIOD always sends the period tag, and any other period type
        /// sends nothing.
        /// </summary>
        public virtual void HandlePostButtonClicked(AttestationsWithHoldingTaxViewModel vm)
        {
            switch (vm.CurrentAttestationPeriodType)
			{
				case AttestationPeriodType.ONE_YEAR:
                    var thisYear = vm.CurrentYear;
                    if (thisYear.ToString().Equals(vm.YearSelected))
                        _facade.TagAction(CLIC_YEAR_COURRIER);
                    else if((thisYear - 1).ToString().Equals(vm.YearSelected))
                        _facade.TagAction(CLIC_PREVIOUS_YEAR_COURRIER);
                    else if ((thisYear - 2).ToString().Equals(vm.YearSelected))
                        _facade.TagAction(CLIC_PREVIOUS_PREVIOUS_YEAR_COURRIER);
					break;
				case AttestationPeriodType.PERIOD:
					_facade.TagAction(CLIC_PERIOD_COURRIER);
					break;
			}
        }

		/// <summary>
		/// Same choice as the post handler, using the PDF download tags. With CurrentYear 10 and
		/// YearSelected "8", the N-2 PDF tag is sent.
		/// </summary>
		public virtual void HandlePdfButtonClicked(AttestationsWithHoldingTaxViewModel vm)
		{
			switch (vm.CurrentAttestationPeriodType)
			{
				case AttestationPeriodType.ONE_YEAR:
					var thisYear = vm.CurrentYear;
					if (thisYear.ToString().Equals(vm.YearSelected))
						_facade.TagAction(CLIC_YEAR_PDF);
					else if ((thisYear - 1).ToString().Equals(vm.YearSelected))
						_facade.TagAction(CLIC_PREVIOUS_YEAR_PDF);
					else if ((thisYear - 2).ToString().Equals(vm.YearSelected))
						_facade.TagAction(CLIC_PREVIOUS_PREVIOUS_YEAR_PDF);
					break;
				case AttestationPeriodType.PERIOD:
					_facade.TagAction(CLIC_PERIOD_PDF);
					break;
			}
		}
    }
}
