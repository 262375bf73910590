/*
 * Keeps a fixed catalogue of six attestation kinds, each with localized title, description, help
 * popup texts and a type value, and forwards requests for an attestation's PDF or postal dispatch
 * to an injected service. The constructor stores the service and then fills the catalogue, so the
 * list is ready as soon as the object exists. The two async methods add no logic of their own and
 * pass the caller's credentials, identifier and chosen catalogue entry straight through.
 */
using SeldeTo.Core.Model;
using prinevio.Sources.Model.Attestations.Enum;
using prinevio.Sources.Res;
using prinevio.Sources.Services.Attestations;
using prinevio.Sources.Services.Attestations.Dto;
using System.Threading.Tasks;

namespace prinevio.Sources.Model.Attestations.Impl
{
    public class Attestations : PeModelBase, IAttestations
    {
        /// <summary>
        /// Assigned once in the constructor; used only by the PDF and postal methods, not by the
        /// catalogue setup.
        /// </summary>
        private readonly IAttestationsService _attestationService;

        public Attestations(IAttestationsService attestationService)
        {
            _attestationService = attestationService;
            // Fills the list during construction so callers never see a null AttestationsList
            // unless they later assign one through the public setter.
            InitAttestationsList();
        }

        /// <summary>
        /// Liste des attestations disponibles, contenant le titre à afficher, le type d'attestation et les textes d'aide associés
        /// </summary>
        /// <value>The attestations list.</value>
        public System.Collections.Generic.List<AttestationData> AttestationsList { get; set; }

        /// <summary>
        /// Initialise la liste des attestations
        /// </summary>
        private void InitAttestationsList()
        {
            // Each call builds a fresh list and replaces whatever was assigned before; entries
            // keep the order in which they are added below.
            AttestationsList = new System.Collections.Generic.List<AttestationData>();
            AttestationsList.Add(new AttestationData()
            {
                Title = AppResources.AttestationLabelForPayment,
                Description = AppResources.AttestationDescriptionForPayment,
                AttestationType = AttestationType.PAYMENT,
                HelpTitle = AppResources.AttestationsPaymentHelpPopupTitle,
                HelpText = AppResources.AttestationsPaymentHelpPopupMessage
            });

            AttestationsList.Add(new AttestationData()
            {
                Title = AppResources.AttestationLabelForCompensationPeriod,
                Description = AppResources.AttestationDescriptionForCompensationPeriod,
                AttestationType = AttestationType.COMPENSATION_PERIOD,
                HelpTitle = AppResources.AttestationsCompensationPeriodHelpPopupTitle,
                HelpText = AppResources.AttestationsCompensationPeriodHelpPopupMessage
            });

            // The pension fund entry is the only one that sets IsPostOnly to true; every other
            // entry leaves the property at its default value.
            AttestationsList.Add(new AttestationData()
            {
                Title = AppResources.AttestationLabelForPensionFund,
                Description = AppResources.AttestationDescriptionForPensionFund,
                AttestationType = AttestationType.PENSION_FUND,
                IsPostOnly = true,
                HelpTitle = AppResources.AttestationsPensionFundPopupTitle,
                HelpText = AppResources.AttestationsPensionFundPopupMessage
            });

            // Tax, situation and finance law entries set Description to null, so any code showing
            // descriptions must handle a missing value for these three.
            AttestationsList.Add(new AttestationData()
            {
                Title = AppResources.AttestationLabelForTax,
                Description = null,
                AttestationType = AttestationType.TAX,
                HelpTitle = AppResources.AttestationsTaxPopupTitle,
                HelpText = AppResources.AttestationsTaxPopupMessage
            });

            AttestationsList.Add(new AttestationData()
            {
                Title = AppResources.AttestationLabelForSituation,
                Description = null,
                AttestationType = AttestationType.SITUATION,
                HelpTitle = AppResources.AttestationsSituationPopupTitle,
                HelpText = AppResources.AttestationsSituationPopupMessage
            });

            AttestationsList.Add(new AttestationData()
            {
                Title = AppResources.AttestationLabelForFinanceLaw,
                Description = null,
                AttestationType = AttestationType.FINANCE_LAW,
                HelpTitle = AppResources.AttestationsFinanceLawPopupTitle,
                HelpText = AppResources.AttestationsFinanceLawPopupMessage
            });
        }

        /// <summary>
        /// Génère un pdf d'attestation et renvoie les informations nécessaires pour l'affichage
        /// </summary>
        /// <returns>La réponse contenant le pdf de l'attestation.</returns>
        /// <param name="credentials">Credentials.</param>
        /// <param name="idRci">Identifiant technique</param>
        /// <param name="attestation">Type d'attestation à récupérer</param>
        public async Task<AttestationPdfResponseDto> GetAttestationPdf(ILoginCredentials credentials, string idRci, AttestationData attestation)
        {
            // Awaits the service call and returns its response unchanged; any exception from the
            // service propagates to the caller, and argument checks are left to the service.
            return await _attestationService.GetAttestationPdf(credentials, idRci, attestation);
        }
        /// <summary>
        /// Envoie de l'attestation par courrier
        /// </summary>
        /// <returns>La réponse à la demande d'envoi par courrier.</returns>
        /// <param name="credentials">Credentials.</param>
        /// <param name="idRci">Identifiant technique</param>
        /// <param name="attestation">Type d'attestation à récupérer</param>
        public async Task<AttestationByPostResponseDto> SendAttestationByPost(ILoginCredentials credentials, string idRci, AttestationData attestation)
        {
            // Same pass-through pattern as the PDF request, but for a postal dispatch; the
            // catalogue entry is sent as given, with no check of its IsPostOnly flag here.
            return await _attestationService.SendAttestationByPost(credentials, idRci, attestation);
        }
    }
}
