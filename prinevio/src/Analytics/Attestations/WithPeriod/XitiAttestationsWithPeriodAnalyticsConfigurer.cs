/*
 * Sends AT Internet page and action tags for the attestation page where a period is chosen. The
 * constructor stores the facade and registers the page-launch, post-button and PDF-button events
 * right away. The page launch picks a screen from the attestation type. Each button handler picks
 * one of twelve action tags from the current period type and, for the last-twelve-months and
 * custom-period cases, from whether the page is a compensation-period page. Both button handlers
 * have the same structure and differ only in the channel of the tag they send.
 */
using System;
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Pages.Attestations;
using prinevio.Sources.Pages.Attestations.WithPeriod;
using prinevio.Sources.Model.Attestations.Enum;

namespace prinevio.Sources.Analytics.Attestations.WithPeriod
{
	public class XitiAttestationsWithPeriodAnalyticsConfigurer
	{
		private readonly IAtInternetFacade _facade;

		/// <summary>
		/// Six PDF tags marked as downloads, followed by six mail ("Courrier") tags marked as
		/// navigation. The two sets mirror each other, one for each period choice and attestation
		/// family.
		/// </summary>
		public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_PAIEMENT_DERNIER_PDF = Tags.Name("Attestations", "PDF", "Attestation_paiements_dernier_PDF").Download();
		public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_PAIEMENT_DOUZE_DERNIER_MOIS_PDF = Tags.Name("Attestations", "PDF", "Attestation_paiements_douze_derniers_mois_PDF").Download();
		public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_PAIEMENT_UN_MOIS_PDF = Tags.Name("Attestations", "PDF", "Attestation_paiements_un_mois_PDF").Download();
		public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_PAIEMENT_UNE_PERIODE_PDF = Tags.Name("Attestations", "PDF", "Attestation_paiements_une_periode_PDF").Download();
		public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_PERIODES_INDEMNISEES_DOUZE_DERNIER_MOIS_PDF = Tags.Name("Attestations", "PDF", "Attestation_periodes_indemnisees_douze_derniers_mois_PDF").Download();
		public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_PERIODES_INDEMNISEES_UNE_PERIODE_PDF = Tags.Name("Attestations", "PDF", "Attestation_periodes_indemnisees_une_periode_PDF").Download();
		public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_PAIEMENT_DERNIER_COURRIER = Tags.Name("Attestations", "Courrier", "Attestation_paiements_dernier_courrier").Navigation();
		public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_PAIEMENT_DOUZE_DERNIER_MOIS_COURRIER = Tags.Name("Attestations", "Courrier", "Attestation_paiements_douze_derniers_mois_courrier").Navigation();
		public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_PAIEMENT_UN_MOIS_COURRIER = Tags.Name("Attestations", "Courrier", "Attestation_paiements_un_mois_courrier").Navigation();
		public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_PAIEMENT_UNE_PERIODE_COURRIER = Tags.Name("Attestations", "Courrier", "Attestation_paiements_une_periode_courrier").Navigation();
		public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_PERIODES_INDEMNISEES_DOUZE_DERNIER_MOIS_COURRIER = Tags.Name("Attestations", "Courrier", "Attestation_periodes_indemnisees_douze_derniers_mois_courrier").Navigation();
		public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_PERIODES_INDEMNISEES_UNE_PERIODE_COURRIER = Tags.Name("Attestations", "Courrier", "Attestation_periodes_indemnisees_une_periode_courrier").Navigation();

		/// <summary>
		/// The two screen names that the page-launch handler chooses between.
		/// </summary>
		internal static readonly string ATTESTATIONS_CHOIX_PERIODE_PAIEMENT = Screens.Name("Attestations", "Choix_periodes_paiement");
		internal static readonly string ATTESTATIONS_CHOIX_PERIODE_INDEMNISEES = Screens.Name("Attestations", "Choix_periodes_indemnisees");

		public XitiAttestationsWithPeriodAnalyticsConfigurer(IAtInternetFacade facade)
		{
			_facade = facade;
			Initialize();
		}

		private void Initialize()
		{
			// Unlike the withholding-tax configurer, the screen is registered with a handler
			// rather than a fixed name, because the screen depends on the attestation shown.
			_facade.RegisterScreen<AttestationsWithPeriodViewModel>("AttestationsWithPeriodPageTracker.pageLaunched", HandlePageLaunched);
			_facade.RegisterEvent<AttestationsWithPeriodViewModel>("AttestationsWithPeriodPageTracker.postButtonClicked", HandlePostButtonClicked);
			_facade.RegisterEvent<AttestationsWithPeriodViewModel>("AttestationsWithPeriodPageTracker.pdfButtonClicked", HandlePdfButtonClicked);
		}

		/// <summary>
		/// It takes the base view model type, so it reads only Attestation. A null attestation, or
		/// a type other than PAYMENT, LAST_PAYMENT or COMPENSATION_PERIOD, sends no page tag.
		/// </summary>
		public void HandlePageLaunched(AttestationsViewModelBase vm)
		{
			if(vm.Attestation != null)
            {
                // Both payment types share the payment-period screen.
                if (vm.Attestation.AttestationType.Equals(AttestationType.PAYMENT) || vm.Attestation.AttestationType.Equals(AttestationType.LAST_PAYMENT))
                {
                    _facade.TagPage(ATTESTATIONS_CHOIX_PERIODE_PAIEMENT);
                }
                else if (vm.Attestation.AttestationType.Equals(AttestationType.COMPENSATION_PERIOD))
                {
                    _facade.TagPage(ATTESTATIONS_CHOIX_PERIODE_INDEMNISEES);
                }
            }
		}

		/// <summary>
		/// LATEST_PAYMENT and ONE_MONTH always send payment tags. LATEST_YEAR and PERIOD choose
		/// between the compensated-period and payment tags using CurrentPageIsCompensationPeriod,
		/// not the attestation type that the page-launch handler reads. Any other period type sends
		/// no tag.
		/// </summary>
		public virtual void HandlePostButtonClicked(AttestationsWithPeriodViewModel vm)
		{
			switch (vm.CurrentAttestationPeriodType)
			{
				case AttestationPeriodType.LATEST_PAYMENT:
					_facade.TagAction(CLIC_BOUTON_ATTESTATIONS_PAIEMENT_DERNIER_COURRIER);
					break;
				case AttestationPeriodType.LATEST_YEAR:
					// For example, LATEST_YEAR on a compensation-period page sends the
					// compensated-periods twelve-month mail tag; on any other page it sends the
					// payments twelve-month mail tag.
					if (vm.CurrentPageIsCompensationPeriod)
						_facade.TagAction(CLIC_BOUTON_ATTESTATIONS_PERIODES_INDEMNISEES_DOUZE_DERNIER_MOIS_COURRIER);
					else
						_facade.TagAction(CLIC_BOUTON_ATTESTATIONS_PAIEMENT_DOUZE_DERNIER_MOIS_COURRIER);
					break;
				case AttestationPeriodType.ONE_MONTH:
					_facade.TagAction(CLIC_BOUTON_ATTESTATIONS_PAIEMENT_UN_MOIS_COURRIER);
					break;
				case AttestationPeriodType.PERIOD:
					if (vm.CurrentPageIsCompensationPeriod)
						_facade.TagAction(CLIC_BOUTON_ATTESTATIONS_PERIODES_INDEMNISEES_UNE_PERIODE_COURRIER);
					else
						_facade.TagAction(CLIC_BOUTON_ATTESTATIONS_PAIEMENT_UNE_PERIODE_COURRIER);
					break;
			}
		}

		/// <summary>
		/// Mirrors the post handler case for case, sending the PDF download tags instead of the
		/// mail navigation tags.
		/// </summary>
		public virtual void HandlePdfButtonClicked(AttestationsWithPeriodViewModel vm)
		{
			switch (vm.CurrentAttestationPeriodType)
			{
				case AttestationPeriodType.LATEST_PAYMENT:
					_facade.TagAction(CLIC_BOUTON_ATTESTATIONS_PAIEMENT_DERNIER_PDF);
					break;
				case AttestationPeriodType.LATEST_YEAR:
					if (vm.CurrentPageIsCompensationPeriod)
						_facade.TagAction(CLIC_BOUTON_ATTESTATIONS_PERIODES_INDEMNISEES_DOUZE_DERNIER_MOIS_PDF);
					else
						_facade.TagAction(CLIC_BOUTON_ATTESTATIONS_PAIEMENT_DOUZE_DERNIER_MOIS_PDF);
					break;
				case AttestationPeriodType.ONE_MONTH:
					_facade.TagAction(CLIC_BOUTON_ATTESTATIONS_PAIEMENT_UN_MOIS_PDF);
					break;
				// PERIOD is the only other case, besides LATEST_YEAR, that depends on the page
				// type. ONE_MONTH has only a payment tag.
				case AttestationPeriodType.PERIOD:
					if (vm.CurrentPageIsCompensationPeriod)
						_facade.TagAction(CLIC_BOUTON_ATTESTATIONS_PERIODES_INDEMNISEES_UNE_PERIODE_PDF);
					else
						_facade.TagAction(CLIC_BOUTON_ATTESTATIONS_PAIEMENT_UNE_PERIODE_PDF);
					break;
			}
		}
	}
}
