/*
 * Sends AT Internet action tags for the attestation format-choice page. The launch message is
 * registered as a screen name. The post and PDF button messages go to handlers that pick a tag by
 * attestation type. Tags are static and built once, and registration runs in the constructor.
 */
using SeldeTo.Analytics.Providers.AtInternet;
using prinevio.Sources.Model.Attestations.Enum;
using prinevio.Sources.Pages.Attestations;
using prinevio.Sources.Pages.Attestations.Simple;
using static SeldeTo.Analytics.Providers.AtInternet.Tags;

namespace prinevio.Sources.Analytics.Attestations.Simple {
    public class XitiAttestationsSimpleAnalyticsConfigurer {
        internal static readonly string ATTESTATIONS_CHOIX_FORMAT = Screens.Name("Attestations", "Choix_format_attestation");
        /// <summary>
        /// The first three PDF tags are download actions; the courier tags below are navigation
        /// actions.
        /// </summary>
        public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_AVIS_SITUATION_PDF = Name("Attestations", "PDF", "Attestation_Avis_de_situation_PDF").Download();
        public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_FISCALE_PDF = Name("Attestations", "PDF", "Attestation_fiscale_PDF").Download();
        public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_REGISTRATION_PERIOD_PDF = Name("Attestations", "PDF", "Attestation_periodes_inscription_PDF").Download();
        public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_AVIS_SITUATION_COURRIER = Name("Attestations", "Courrier", "Attestation_Avis_de_situation_courrier").Navigation();
        public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_FISCALE_COURRIER = Name("Attestations", "Courrier", "Attestation_fiscale_courrier").Navigation();
        public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_REGISTRATION_PERIOD_COURRIER = Name("Attestations", "Courrier", "Attestation_periodes_inscription_courrier").Navigation();
        public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_RETRAITE_COURRIER = Name("Attestations", "Courrier", "Attestation_Retraite_courrier").Navigation();
        public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_EMPLOIS_FRANCS_COURRIER = Name("Attestations", "Courrier", "Attestation_emplois_francs_courrier").Navigation();
        public static readonly ActionTag CLIC_BOUTON_ATTESTATIONS_EMPLOIS_FRANCS_PDF = Name("Attestations", "Courrier", "Attestation_emplois_francs_PDF").Navigation();

        private readonly IAtInternetFacade _facade;

        public XitiAttestationsSimpleAnalyticsConfigurer(IAtInternetFacade facade) {
            _facade = facade;

            Initialize();
        }

        private void Initialize() {
            _facade.RegisterScreen("AttestationsSimplePageTracker.pageLaunched", ATTESTATIONS_CHOIX_FORMAT);
            // Both events are registered with the simple view model type. The handlers accept
            // AttestationsViewModelBase, so an instance of any subclass can be passed to them.
            _facade.RegisterEvent<AttestationsSimpleViewModel>("AttestationsSimplePageTracker.postButtonClicked", HandlePostButtonClicked);
            _facade.RegisterEvent<AttestationsSimpleViewModel>("AttestationsSimplePageTracker.pdfButtonClicked", HandlePdfButtonClicked);
        }

        /// <summary>
        /// Virtual, so subclasses can change the mapping. Nothing is sent when Attestation is null
        /// or when its type has no case; each matched type sends exactly one tag.
        /// </summary>
        public virtual void HandlePostButtonClicked(AttestationsViewModelBase vm) {
            if (vm.Attestation != null) {
                switch (vm.Attestation.AttestationType) {
                    case AttestationType.TAX: {
                            _facade.TagAction(CLIC_BOUTON_ATTESTATIONS_FISCALE_COURRIER);
                            break;
                        }

                    case AttestationType.SITUATION: {
                            _facade.TagAction(CLIC_BOUTON_ATTESTATIONS_AVIS_SITUATION_COURRIER);
                            break;
                        }

                    case AttestationType.REGISTRATION_PERIOD: {
                            _facade.TagAction(CLIC_BOUTON_ATTESTATIONS_REGISTRATION_PERIOD_COURRIER);
                            break;
                        }

                    // PENSION_FUND has a courier tag but no PDF tag, so only this switch covers
                    // it.
                    case AttestationType.PENSION_FUND: {
                            _facade.TagAction(CLIC_BOUTON_ATTESTATIONS_RETRAITE_COURRIER);
                            break;
                        }

                    case AttestationType.FRANK_JOB: {
                            _facade.TagAction(CLIC_BOUTON_ATTESTATIONS_EMPLOIS_FRANCS_COURRIER);
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Same structure as the post handler. A PENSION_FUND attestation, or any other type
        /// without a case, sends no tag here.
        /// </summary>
        public virtual void HandlePdfButtonClicked(AttestationsViewModelBase vm) {
            if (vm.Attestation != null) {
                switch (vm.Attestation.AttestationType) {
                    case AttestationType.TAX: {
                            _facade.TagAction(CLIC_BOUTON_ATTESTATIONS_FISCALE_PDF);
                            break;
                        }

                    case AttestationType.SITUATION: {
                            _facade.TagAction(CLIC_BOUTON_ATTESTATIONS_AVIS_SITUATION_PDF);
                            break;
                        }

                    case AttestationType.REGISTRATION_PERIOD: {
                            _facade.TagAction(CLIC_BOUTON_ATTESTATIONS_REGISTRATION_PERIOD_PDF);
                            break;
                        }

                    // FRANK_JOB uses the CLIC_BOUTON_ATTESTATIONS_EMPLOIS_FRANCS_PDF tag.
                    case AttestationType.FRANK_JOB: {
                            _facade.TagAction(CLIC_BOUTON_ATTESTATIONS_EMPLOIS_FRANCS_PDF);
                            break;
                        }
                }
            }
        }
    }
}
